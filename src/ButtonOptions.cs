/*
 * Shows the options panel and sets its sound and window toggles from the current Parametrs values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOptions : MonoBehaviour
{
	public GameObject panelOptions;
	public Toggle sound;
	public Toggle window;
	//Открытие параметров
	public void Options()
	{
	panelOptions.active = true;
	
	sound.isOn = Parametrs.activeSound;
	window.isOn = Parametrs.activeWindow;
	}
}

/*
 * Hides the options panel without saving its toggle values.
 */
using UnityEngine;

public class panelOptionsCancel : MonoBehaviour 
{

	public GameObject panelOptions;
	
	public void PanelOptions()
	{
	panelOptions.active = false;
	}
}

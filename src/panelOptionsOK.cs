using UnityEngine;
using UnityEngine.UI;

public class panelOptionsOK : MonoBehaviour
{
	public GameObject panelOptions;
	
	public Toggle sound;
	public Toggle window;
	public void PanelOptions()
	{
		Parametrs.activeSound = sound.isOn;
		Parametrs.activeWindow = window.isOn;
	
		if(window.isOn)
		{
		    // Windowed mode uses three quarters of the monitor's size, e.g. 1920x1080 becomes
		    // 1440x810, so a window keeps its size when confirmed again.
		    Screen.SetResolution(Screen.currentResolution.width-Screen.currentResolution.width/4,Screen.currentResolution.height-Screen.currentResolution.height/4,false);
		}
		else
		{
			// Fullscreen uses the monitor's current resolution.
			Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
		}
	panelOptions.active = false;
	}
}

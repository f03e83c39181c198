using UnityEngine;

public class ButtonExit : MonoBehaviour {
	
	//Выход из приложения
	public void Exit()
	{
		// Does nothing in the editor; only a built player quits.
		Application.Quit();
	}
}

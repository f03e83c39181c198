using UnityEngine;

public class ButtonResume : MonoBehaviour
{
	//Возобновление игры
	public void Resume()
	{	
		// Hides the resume button itself, then shows the game and hides the menu.
		gameObject.SetActive(false);

		Parametrs.game.SetActive(true);//Включаем объект с игрой

		Parametrs.menu.SetActive(false);//Выключаем объект меню
	}
}

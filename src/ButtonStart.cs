using UnityEngine;

public class ButtonStart : MonoBehaviour
{
	public GameObject game;
	
	public GameObject visualControl;

	//Новая игра
	public void NewGame()
	{
		if(Parametrs.game != null)//Если игра существует
		{
			Destroy (Parametrs.game);//Удаляем ее
		}
		
		//Создаем игру и присваеваем ей нужное имя, чтобы не путать с CreateFon
		Parametrs.game = Instantiate(game);
		// The name "Game" is what other scripts pass to GameObject.Find to parent spawned objects.
		Parametrs.game.name = "Game";


		GameObject.Find ("Score").GetComponent<Canvas>().worldCamera = Camera.main;
				
		// Speed and score are static, so they have to be reset here or they carry over from the
		// previous game.
		Parametrs.speed = 1;//Устанавливаем стартовую скорость
		TextScore.count = 0;//Обнуление очков		
		
		Parametrs.menu.SetActive(false);//Выключаем объект меню
		// A new game leaves no paused game to resume.
		GameObject.Find ("Parametrs").GetComponent<Parametrs>().bResume.SetActive(false);
		
		Parametrs.activeGame = true;
		
		// The control hint is shown only on the first new game of the session.
		if(Parametrs.firstGame)
		{
		visualControl.SetActive(true);
		
		Parametrs.firstGame = false;
		}

	}
}

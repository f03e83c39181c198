/*
 * Scrolls a background piece left each frame during play and raises the shared speed by 0.2 every
 * ten seconds while it is below topSpeed. Entering a CreateFon trigger spawns the next piece under
 * Game, and leaving it destroys this one.
 */
using UnityEngine;

public class FonMove : MonoBehaviour
{
	//Таймер
	private float timer;
		
	//Скорость карты
	public static float move;
	
	private float rotat = 0.0f;
	
	public GameObject gameFon;
	
	public GameObject placeCreate;
		
	void OnTriggerEnter (Collider myTrigger)
	{

	  if (myTrigger.gameObject.tag == "CreateFon")
	  {
		GameObject fonCopy = Instantiate(gameFon, placeCreate.transform.position ,transform.rotation);
		fonCopy.name = "gameFon";
		fonCopy.transform.parent = GameObject.Find("Game").transform;
	  }
	  	
	}
	
	void OnTriggerExit (Collider myTrigger)
	{

	  if (myTrigger.gameObject.tag == "CreateFon")
	  {
		Destroy(gameObject);
	  }
	  
	}
		
	void Update()
	{
    
	if(Parametrs.activeGame)
	{
	
	//Перемещение фона
	move = Parametrs.speed*Time.deltaTime;
		
	// Because move is static, mines and stars shift by this same amount each frame.
	transform.position -= new Vector3 (move,0,0);

	//Запуск таймера
	timer  += Time.deltaTime; 
	
	//Через 10 сек. скорость будет увеличиваться
	if (timer >= 10.0f)
	{
		if(Parametrs.speed < Parametrs.topSpeed)
		{
		Parametrs.speed += 0.2f;
		}
		timer = 0.0f;
	}
	
	}
  }
}

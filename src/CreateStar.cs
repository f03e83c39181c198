using UnityEngine;

public class CreateStar : MonoBehaviour {
	
	public GameObject[] star;
	
	public GameObject game;
	
	//Высота звезды по Y
	private float starPositionY;
	
	//Время создания
	private float timer;
	
	private float maxEndTimer = 4.0f;
	private float minEndTimer = 1.0f;
	
	//Время через которое появится звезда
	public float endTimer;
	
	//Скорость создания
	private float createSpeed;
	
	private float tempTimer;
	
	private int count;
	
	void Start()
	{
		endTimer = Random.Range (minEndTimer, maxEndTimer);
	}
	
	void Update ()
	{
		if (Parametrs.activeGame )
		{
		//Запускаем таймер
		timer  += Time.deltaTime;
		
		if (timer >= endTimer)
		{
			Create();
			
			timer = 0.0f;
			
			endTimer = Random.Range(minEndTimer, maxEndTimer);
		}
		
		//Остановка, если убавляющиеся значения задержки достигли своего минимального значения.
		if(maxEndTimer > 1.0f)
		{
			//Запуск таймера для уменьшения редкости появления звезд на экране
			tempTimer += Time.deltaTime;

			// Every 30 seconds both delay bounds shrink: max by 1, min by 0.15, until max reaches
			// 1.
			if(tempTimer >= 30.0f)
			{
					maxEndTimer--;
					minEndTimer -= 0.15f;
					
					tempTimer = 0.0f;

			}
		}
		else
		{
			tempTimer += Time.deltaTime;
			
			// Below that point both bounds shrink by 0.15 per step, but only while the current
			// endTimer is at least 0.7.
			if(tempTimer >= 30.0f && endTimer >= 0.7)
			{
					maxEndTimer -= 0.15f;
					minEndTimer -= 0.15f;
					
					tempTimer = 0.0f;
			}
		}
		
		}
	}
	
	//Создание звезды
	void Create()
	{
		// Random.Range with ints excludes the upper bound, so this yields 1 to 10: half the rolls
		// pick indices 0-2, three in ten pick 3-5, two in ten pick 6-8.
		int chance = Random.Range(1,11);
		
		switch(chance)
		{
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				count = Random.Range (0,3);
				break;
			
			case 6:
			case 7:
			case 8:
				count = Random.Range (3,6);
				break;

			case 9:
			case 10:
				count = Random.Range (6,9);
				break;
		}
	
		// star must hold at least 9 prefabs, since count can reach 8.
		GameObject starCopy = Instantiate (star[count]);
		starCopy.transform.parent = game.transform;
		
		// Same vertical range that StarCollision uses when moving a star off a mine.
		starPositionY = Random.Range (-3.0f,5.0f);
		
		starCopy.transform.position = new Vector3 (transform.position.x,starPositionY,transform.position.z);

	}
}

using UnityEngine;
using UnityEngine.UI;

public class TextScore : MonoBehaviour
{
	//Создание делегата добавления очков
	public delegate void DelegatAddScore(int starScore);
	
	//Делегат делигатов для подписки событиями добавления очков
	public static DelegatAddScore addScore;
	
	//Подсчет очков
	public static int count;
	
	//Таймер
	private float timer;
	
	//Добавление начала подсчета очков
	void Start ()
	{
		//Запись в делегат метода
		addScore = new DelegatAddScore(AddScore);
	}
	
	void Update ()
	{
		if(Parametrs.activeGame)
		{
		//Запускаем таймер
		timer += Time.deltaTime;
		
		//Каждые 3 секунды обновляем счет
		if(timer >= 3.0f)
		{
		count += 1;
		GetComponent<Text>().text = "Score: " + System.Convert.ToString(count);
		timer = 0;
		}
		}
	}
	
	//Функция вызывается делегатом, если пробили звезду
	void AddScore (int starScore)
	{
		// Star points are added to the same static count as the time-based points.
		count += starScore;
		GetComponent<Text>().text = "Score: " + System.Convert.ToString(count);
	}
}

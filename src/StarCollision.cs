using UnityEngine;

public class StarCollision : MonoBehaviour 
{
	//Создаваемая звезда со счетом, после столкновения
	public GameObject starScore;
		
	//Звук при столкновении
	public AudioClip soundBonus;
	
	//Кол-во очков прибавляемое за эту звезду
	public int score;
	
	//Перемещение звезды при столкновении с миной
	void OnTriggerStay (Collider myTrigger)
	{
	  
	  // Called every frame while overlapping a mine, so the star is moved to a new random height
	  // until it no longer overlaps.
	  if (myTrigger.gameObject.tag == "mine")
	  {
	  transform.position = new Vector3(transform.position.x,Random.Range(-3.0f,5.0f),transform.position.z);
	  }
	  
	}
	
	//При столкновении
	void OnTriggerEnter (Collider trigger)
	{
	  // Only the submarine collects stars; score is added through the static delegate set by
	  // TextScore.
	  if (trigger.gameObject.tag == "submarine")
	  {
		//Вызов события добавления очков
		TextScore.addScore(score);
	  
		//Звук при столкновении
		if(Parametrs.activeSound)
		{
		AudioSource.PlayClipAtPoint (soundBonus, transform.position);
		}
	  
		//Создаем звезду со счетом и присваиваем ей родителя
		GameObject starPoint;
		// The score marker starts higher for bigger stars: 1.0 above for big, 0.85 for middle, 0.7
		// otherwise.
		if(gameObject.tag == "big")
		{
			starPoint = Instantiate(starScore,new Vector3(transform.position.x,transform.position.y+1.0f,transform.position.z),transform.rotation);
			starPoint.transform.parent = GameObject.Find("Game").transform;
		}
		else if(gameObject.tag == "middle")
		{
			starPoint = Instantiate(starScore,new Vector3(transform.position.x,transform.position.y+0.85f,transform.position.z),transform.rotation);
			starPoint.transform.parent = GameObject.Find("Game").transform;
		}
		else 
		{
			starPoint = Instantiate(starScore,new Vector3(transform.position.x,transform.position.y+0.7f,transform.position.z),transform.rotation);
			starPoint.transform.parent = GameObject.Find("Game").transform;
		}
		
		// Destroyed after spawning the marker, so the marker takes this position before the star
		// is gone.
		Destroy (gameObject);
	  }
	    
	}
	

}

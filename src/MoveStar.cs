/*
 * Moves a star left by FonMove.move each frame during play and destroys it once its stored X falls
 * below -12.
 */
using UnityEngine;

public class MoveStar : MonoBehaviour {
	
	//Позиция звезды по X
	private float positionStarX;
	
	void Start ()
	{
		positionStarX = transform.position.x;
	}
	
	void Update ()
	{
		if(Parametrs.activeGame)
		{
		transform.position = new Vector3 (positionStarX, transform.position.y, transform.position.z);
		
		if(positionStarX >= -12.0f)

		positionStarX -= FonMove.move;
	
		else

		Destroy (gameObject);
		
		
		}	
	}
}

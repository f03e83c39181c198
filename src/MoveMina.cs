/*
 * Carries a mine left by the background's per-frame shift during play and destroys it once its
 * stored X passes -12.
 */
using UnityEngine;

public class MoveMina : MonoBehaviour
{
	//Позиция мины по X
	private float positionMineX;
	
	void Start ()
	{
		positionMineX = transform.position.x;
	}
	
	void Update ()
	{
		if(Parametrs.activeGame)
		{
		transform.position = new Vector3 (positionMineX, transform.position.y,transform.position.z);
		
		if(positionMineX >= -12.0f)

		positionMineX -= FonMove.move;
	
		else

		Destroy (gameObject);
		}
	}
}

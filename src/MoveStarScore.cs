using UnityEngine;

public class MoveStarScore : MonoBehaviour
{
	//Позиция звезды по Y, до которой идет подъем
	private float endPositionY;
	
	private float speedMoveUp = 1.0f;
	
	void Start ()
	{
		endPositionY = transform.position.y + 1.0f;
	}
	
	
	/// <summary>
	/// Runs without checking activeGame, so the marker keeps rising while the game is paused.
	/// </summary>
	void Update ()
	{
		// Rises 1 unit at 1 unit per second, drifting left with the background, then is destroyed.
		if(transform.position.y < endPositionY)
		transform.position += new Vector3 (-FonMove.move,(speedMoveUp*Time.deltaTime), 0);
		else
		Destroy(gameObject);
	}
}

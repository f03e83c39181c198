/*
 * Fades the up and down arrow sprites in at half an alpha unit per second, holds them for about
 * three seconds, then fades them out and destroys this object.
 */
using UnityEngine;

public class VisualControl : MonoBehaviour 
{
	public GameObject visualControl;
	public GameObject arrowUp;
	public GameObject arrowDown;

	
	private float time;
	
	float alphaTime = 0.5f;
	
	Color color = Color.clear;

	void Update ()
	{

	// time stays zero until alpha reaches 1, and its first nonzero step sends Update into the hold
	// branch.
	if(color.a < 1.0f && time == 0)
	{
		color = arrowUp.GetComponent<SpriteRenderer>().color;
		color.a += alphaTime * Time.deltaTime;
		arrowUp.GetComponent<SpriteRenderer>().color = color;
		arrowDown.GetComponent<SpriteRenderer>().color = color;
		if(color.a >= 1f)
		{		
			time +=Time.deltaTime;
		}
	}
	else if(time < 3.0f && time != 0)
	{
		time += Time.deltaTime;
	}	
	else
	{
		color = arrowUp.GetComponent<SpriteRenderer>().color;
		color.a -= alphaTime * Time.deltaTime;
		arrowUp.GetComponent<SpriteRenderer>().color = color;
		arrowDown.GetComponent<SpriteRenderer>().color = color;
		if(color.a <= 0f)
		{
			Destroy(gameObject);
		}
	}
  }
}

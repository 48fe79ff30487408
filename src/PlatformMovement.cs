/*
 * Moves the object back and forth between startPosition and endPosition, recording in difference
 * how far it moved each frame (old minus new).
 */
using UnityEngine;

public class PlatformMovement : MonoBehaviour {

	public Vector3 startPosition = Vector3.zero;
	public Vector3 endPosition = Vector3.zero;
	public Vector3 difference = Vector3.zero;
	public float speed = 0.1f;
	private float progress = 0.0f;
	private int direction = 1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(startPosition != endPosition)
		{
			difference = transform.position;

			transform.position = Vector3.Lerp(startPosition,endPosition,progress);
			 	
			difference = difference-transform.position;

			progress = progress+direction*Time.deltaTime*speed;

			// When progress leaves 0..1 the direction flips and the step is undone; e.g. 0.98
			// stepping to 1.02 returns to 0.98 if the frame time is unchanged.
			if(progress <= 0.0f || progress >= 1.0f)
			{
				direction = -direction;
				progress = progress+direction*Time.deltaTime*speed;
			}
		}
	}
}

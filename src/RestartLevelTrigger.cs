/*
 * Darkens a black overlay after the player enters the trigger and then reloads the current level.
 * It stops the main camera's TP_Camera from moving when the fade begins.
 */
using UnityEngine;

public class RestartLevelTrigger : MonoBehaviour {
	
	private bool endAnimationStart = false;
	private float endAnimationCounter = 0;
	public float endAnimationLimit = 255;
	public float endAnimationSpeed = 10;


	public GameObject fadeToBlack;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(endAnimationStart)
		{
			endAnimationCounter += Time.deltaTime*endAnimationSpeed;
			if(fadeToBlack != null)
			{
				fadeToBlack.renderer.sharedMaterial.color = new Color( fadeToBlack.renderer.sharedMaterial.color.r, fadeToBlack.renderer.sharedMaterial.color.g, fadeToBlack.renderer.sharedMaterial.color.b, endAnimationCounter/255);
			}
			
			// With speed 10 the counter passes the 255 limit after about 25.5 seconds, when alpha
			// (counter/255) has reached 1.
			if(endAnimationCounter > endAnimationLimit)
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
	}
	
	void OnTriggerEnter () 
	{
		endAnimationStart = true;

		Camera.main.GetComponent<TP_Camera>().move = false;

		if(fadeToBlack != null)
		{
			fadeToBlack.SetActive(true);
			// Starts the overlay fully transparent before the counter raises it.
			fadeToBlack.renderer.sharedMaterial.color = new Color( fadeToBlack.renderer.sharedMaterial.color.r, fadeToBlack.renderer.sharedMaterial.color.g, fadeToBlack.renderer.sharedMaterial.color.b, 0);
		}
	}
}

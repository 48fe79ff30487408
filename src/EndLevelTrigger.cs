/*
 * Clears a black overlay when the level starts, then darkens it again once the player enters the
 * trigger and loads the loading screen. Both fades set the overlay's alpha to a counter divided by
 * 255. The main camera's TP_Camera is stopped when the closing fade begins.
 */
using UnityEngine;

public class EndLevelTrigger : MonoBehaviour {
	
	private bool endAnimationStart = false;
	private float endAnimationCounter;
	public float endAnimationLimit = 255;
	public float endAnimationSpeed = 1;
	public string loadingScreenName = "LoadingScreen";
	private bool beginAnimationStart = false;
	/// <summary>
	/// Starts at 255 so the opening fade begins fully opaque (255/255 = 1); it counts down by
	/// beginAnimationSpeed per second.
	/// </summary>
	private float beginAnimationCounter = 255;
	public float beginAnimationLimit = 1;
	public float beginAnimationSpeed = 1;


	public GameObject fadeToBlack;

	// Use this for initialization
	void Start () {
		beginAnimationStart = true;
		fadeToBlack.SetActive(true);
		// Writes to sharedMaterial, so every renderer using this material changes colour too.
		fadeToBlack.renderer.sharedMaterial.color = new Color( fadeToBlack.renderer.sharedMaterial.color.r, fadeToBlack.renderer.sharedMaterial.color.g, fadeToBlack.renderer.sharedMaterial.color.b, 255);
	}
	
	// Update is called once per frame
	void Update () {
		if(endAnimationStart)
		{
			Debug.Log ("I am fading out " + endAnimationCounter);
			endAnimationCounter += Time.deltaTime*endAnimationSpeed;
			fadeToBlack.renderer.sharedMaterial.color = new Color( fadeToBlack.renderer.sharedMaterial.color.r, fadeToBlack.renderer.sharedMaterial.color.g, fadeToBlack.renderer.sharedMaterial.color.b, endAnimationCounter/255);

			// With the defaults the counter passes 255 after about 255 seconds at speed 1, and
			// only then is the next scene loaded.
			if(endAnimationCounter > endAnimationLimit)
			{
				Application.LoadLevel(loadingScreenName);
				endAnimationStart = false;
				fadeToBlack.SetActive(false);
			}
		}

		if(beginAnimationStart)
		{
			Debug.Log ("I am fading in " + beginAnimationCounter);
			beginAnimationCounter -= Time.deltaTime*beginAnimationSpeed;
			fadeToBlack.renderer.sharedMaterial.color = new Color( fadeToBlack.renderer.sharedMaterial.color.r, fadeToBlack.renderer.sharedMaterial.color.g, fadeToBlack.renderer.sharedMaterial.color.b, beginAnimationCounter/255);
			
			// Stops at 1, an alpha of about 0.004, and hides the overlay.
			if(beginAnimationCounter < beginAnimationLimit)
			{
				beginAnimationStart = false;
				fadeToBlack.SetActive(false);
			}
		}
	}

	void OnTriggerEnter () 
	{
		endAnimationStart = true;
		beginAnimationStart = false;

		Camera.main.GetComponent<TP_Camera>().move = false;

		if(fadeToBlack != null)
		{
			fadeToBlack.SetActive(true);
			fadeToBlack.renderer.sharedMaterial.color = new Color( fadeToBlack.renderer.sharedMaterial.color.r, fadeToBlack.renderer.sharedMaterial.color.g, fadeToBlack.renderer.sharedMaterial.color.b, 0);
		}
	}
}

/*
 * Runs the main menu: slowly spins this object, pre-warms its particles and draws buttons to start
 * the demo or quit, plus a credits label.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystem particles = GetComponent<ParticleSystem>();
		// Simulates 50 seconds at once so the particles appear already running when the menu
		// opens.
		particles.Simulate (50, true);
		particles.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.up * Time.deltaTime);
	}

	void OnGUI () 
	{
		// Rects are fractions of the screen size so the layout scales with resolution.
		if (GUI.Button (new Rect(Screen.width*0.68f, Screen.height*0.3f, Screen.width*0.25f, Screen.height*0.15f), "Demo v0.00014")) 
		{
			Application.LoadLevel("LoadingScreen");
		}

		if (GUI.Button (new Rect(Screen.width*0.68f, Screen.height*0.5f, Screen.width*0.25f, Screen.height*0.15f), "Exit")) 
		{
			Application.Quit();
		}

		GUI.Label (new Rect(Screen.width*0.1f, Screen.height*0.8f, Screen.width*0.5f, Screen.height*0.2f), "Created by Grey Pebble Studio, 2013. Visit http://www.sellera.example to learn more. \nArt, Music and Gameplay subject to change, and may not accurately represent final product. \nMusic provided by Alex Sample and Jordan Example.");
	
	}
}

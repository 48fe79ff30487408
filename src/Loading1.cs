/*
 * Loads the first level in the background while showing a progress value and the controls help.
 */
using UnityEngine;
using System.Collections;

public class Loading1 : MonoBehaviour {

	private AsyncOperation async;
	private float progress = 0;
	// Use this for initialization
	void Start () {
		StartCoroutine(LoadNext());
	}
	
	void OnGUI () {
		GUI.Label(new Rect(0, 0, 100, 100), "Created by Grey Pebble Studio, 2013");
		GUI.Label(new Rect((Screen.width-250), (Screen.height/2f), 200, 100), "Now Loading... progress = " + progress);
		GUI.Label (new Rect((Screen.width/4f), (Screen.height/2f), 300, 200), "Use ARROWKEYS or WASD to move, SPACEBAR to jump. MOUSE/SCROLLWHEEL to control camera. ESC to quit to main menu.");
	}

	IEnumerator LoadNext() 
	{
		async = Application.LoadLevelAsync("Level01-1.01");
		// progress copies async.progress, a 0 to 1 fraction, each frame until the load finishes;
		// OnGUI prints it.
		while (!async.isDone) {
			progress = async.progress;
			yield return null;
		}
		yield return 0;
	}
}

/*
 * Frees unused assets, then loads nextLevel synchronously as soon as this scene starts.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	private int imageNumber = 0;
	private string folder = string.Empty;
	private int progress =0;
	public string nextLevel = string.Empty;

	// Use this for initialization
	void Start () {
		imageNumber = 1000;
		folder = "000";
		// Runs before the load so assets left from the previous level can be released.
		Resources.UnloadUnusedAssets();
		Application.LoadLevel(nextLevel);
	}
	
	// Update is called once per frame
	void Update () {
		progress++;
	}
}

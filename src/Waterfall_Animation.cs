using UnityEngine;

public class Waterfall_Animation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		renderer.sharedMaterial.mainTextureOffset += new Vector2(0,0.01f);
	}
}

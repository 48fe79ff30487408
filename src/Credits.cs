using UnityEngine;
using System.Collections.Generic;

public class Credits : MonoBehaviour {
	
	public List<Texture2D> credits = new List<Texture2D>();
	int counter = 0;
	float timer = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer > 5)
		{
			if(counter >= credits.Count){
				Application.LoadLevel("MainMenu");
			}else{
				timer = 0;
				renderer.sharedMaterial.mainTexture = credits[counter];
				counter++;	
			}
		}
	}
}

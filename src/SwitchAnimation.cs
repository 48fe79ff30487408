/*
 * Cycles this renderer's shared material through animatedMaterials, moving one entry every
 * timeLimit seconds and wrapping to the start; with two or more entries the first switch shows
 * index 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwitchAnimation : MonoBehaviour {
	
	public List<Material> animatedMaterials;
	int current = 0;
	public float timeLimit = 2;
	float currentTime = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		currentTime+=Time.deltaTime;
		if(currentTime > timeLimit){
			currentTime = 0;	
			current++;
			if(current >= animatedMaterials.Count){
				current = 0;	
			}
			this.renderer.sharedMaterial = animatedMaterials[current];
		}
	}
}

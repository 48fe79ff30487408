using UnityEngine;
using System.Collections.Generic;

public class CharacterBody : MonoBehaviour {
	
	public int wind = 0;
	public List<GameObject>	leftArm;
	public List<GameObject>	rightArm;
	public List<GameObject>	leftLeg;
	public List<GameObject>	rightLeg;
	public List<GameObject> staticObject;
	public List<GameObject> animatedObjectFour;
	public List<GameObject> animatedObjectEight;
	public List<GameObject> face;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Raises the object 0.05 units every frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class GoUp : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		transform.position = new Vector3(transform.position.x, transform.position.y+0.05f , transform.position.z);
	}
}

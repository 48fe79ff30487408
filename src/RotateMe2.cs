/*
 * Turns the object rotateSpeed degrees per frame around its local z axis.
 */
using UnityEngine;

public class RotateMe2 : MonoBehaviour {
	public float rotateSpeed = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.Rotate(new Vector3(0,0,rotateSpeed) );

	}
}

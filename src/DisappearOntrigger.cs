/*
 * Destroys its own game object when any collider enters its trigger.
 */
using UnityEngine;

public class DisappearOntrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter () 
	{
		Destroy(gameObject);
	}
}

/*
 * Shows an on-screen list of how many loaded objects of each type exist, to spot assets that pile
 * up across level loads.
 */
using UnityEngine;

public class DetectLeaks : MonoBehaviour {
	//this loads a bunch of data based on type specified and counts how many there are.

	private void OnGUI () 
	{
		// FindObjectsOfTypeAll also counts assets and inactive objects, and this runs on every GUI
		// event, so it can cost time.
		GUILayout.Label ("ALL = " + Resources.FindObjectsOfTypeAll (typeof( Object )).Length);
		GUILayout.Label ("Textures = " + Resources.FindObjectsOfTypeAll (typeof( Texture )).Length);
		GUILayout.Label ("Audio = " + Resources.FindObjectsOfTypeAll (typeof( AudioClip )).Length);
		GUILayout.Label ("Meshes = " + Resources.FindObjectsOfTypeAll (typeof( Mesh )).Length);
		GUILayout.Label ("Materials = " + Resources.FindObjectsOfTypeAll (typeof( Material )).Length);
		GUILayout.Label ("GameObjects = " + Resources.FindObjectsOfTypeAll (typeof( GameObject )).Length);
		GUILayout.Label ("Components = " + Resources.FindObjectsOfTypeAll (typeof( Component )).Length);
	}
}

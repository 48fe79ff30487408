/*
 * Base for character animators, each driven by a velocity through UpdateAnimation.
 */
using UnityEngine;

public abstract class Character_Animation : MonoBehaviour {
	
	public abstract void UpdateAnimation(Vector3 currentVelocity);
}

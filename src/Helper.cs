/*
 * Wraps an angle into -360..360 by steps of 360, then clamps it; 725 becomes 365 and then 5 before
 * the clamp.
 */
using UnityEngine;

//Static class sample  
public static class Helper {
	public static float ClampAngle (float angle, float min, float max) 
	{
		do 
		{
			if (angle < -360)
			angle += 360;
			if (angle > 360)
			angle -= 360;
		} 
		while (angle < -360 || angle > 360);
		return Mathf.Clamp (angle, min, max);
	}
}

/*
 * Accumulates vertical mouse movement into rotationY and keeps it within plus or minus 7. Nothing
 * here applies that value to a transform.
 */
using UnityEngine;

public class cameraangle : MonoBehaviour {
	public float rotationY;
	public float sensitivity=2f;
	
	// Update is called once per frame
	void Update () {
		
	    rotationY += Input.GetAxis("Mouse Y") * sensitivity;
		rotationY = ClampAngle(rotationY,-7f,7f);
	}
	
	/// <summary>
	/// Wraps the angle by one turn, then clamps it. For example, 370 becomes 10, which is then
	/// clamped to 7.
	/// </summary>
	public static float ClampAngle(float angle,float min,float max) {
		
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}

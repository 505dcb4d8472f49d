/*
 * Spins its object every frame about its own local axes, at each speed in degrees per second.
 */
using UnityEngine;

public class ObjectRotateTo : MonoBehaviour
{

	public float xSpeed;
	public float ySpeed;
	public float zSpeed;
	 
	void Update ()
	{
		gameObject.transform.Rotate (xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime, Space.Self);
	}

}

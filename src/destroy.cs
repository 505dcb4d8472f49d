/*
 * Removes its own game object 1.5 s after it starts.
 */
using UnityEngine;

public class destroy : MonoBehaviour {

	void Start ()
	{
		Destroy (gameObject, 1.5f);
	}
	void Update () {
		
	}
}

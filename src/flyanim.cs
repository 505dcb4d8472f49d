using UnityEngine;

public class flyanim : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Animation>().Play("BirdFly");

	}
}

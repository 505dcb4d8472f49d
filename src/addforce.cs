using UnityEngine;

public class addforce : MonoBehaviour {
	public GameObject cube1;
	// Use this for initialization
	void Start () {
		Destroy (cube1, .1f);
		cube1.GetComponent<Collider>().enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}

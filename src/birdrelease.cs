using UnityEngine;

public class birdrelease : MonoBehaviour {
	public GameObject rocketPrefab;
	public Transform barrelEnd;
	public float t;

	private GameObject gamemanager;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		t += .01f;
		if(t >= 2){
			t=0;
			GameObject rocket = Instantiate(rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject;		
			Destroy(rocket, 8);
			
		}

	}

}

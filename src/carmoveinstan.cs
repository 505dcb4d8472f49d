using UnityEngine;

public class carmoveinstan : MonoBehaviour {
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
		if(t >= 1.3){
			t=0;
			GameObject rocket = Instantiate(rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject;		
			Destroy(rocket, 20);
			
		}
		
	}
	
}

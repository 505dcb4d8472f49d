/*
 * Spawns four prefabs on timers that count frames rather than seconds. Every Update adds a fixed
 * step to each counter. The thresholds give roughly one set1 every 500 frames, one set2 every 600,
 * one set3 every 667 and one set4 every 375. Each spawned copy is destroyed 10 seconds later.
 */
using UnityEngine;

public class birdinstanciate : MonoBehaviour {
	public GameObject set1;
	public GameObject set2;
	public GameObject set3;
	public GameObject set4;
	public Transform barrelEnd;
	public Transform canpos;
	public Transform redpos;
	public Transform greenpos;
	public float a,b,c,d;
	
	private GameObject gamemanager;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The increments are per frame, so spawn rates scale with frame rate.
		a += .01f;
		b += .02f;
		c+= .03f;
		d+= .04f;
		if(a >= 5){
			// Resetting to zero drops any overshoot past the threshold.
			a=0;
		GameObject rocket = Instantiate(set1, barrelEnd.position, barrelEnd.rotation) as GameObject;		
			Destroy(rocket, 10);
			
		}
		if(b >= 12){
			b=0;
			GameObject rocket1 = Instantiate(set2, canpos.position, canpos.rotation) as GameObject;		
						Destroy(rocket1, 10);
			
		}
		if(c >= 20){
			c=0;
			GameObject rocket2 = Instantiate(set3, redpos.position, redpos.rotation) as GameObject;		
						Destroy(rocket2, 10);
			
		}
		if(d >= 15){
			d=0;
			GameObject rocket3 = Instantiate(set4, greenpos.position, greenpos.rotation) as GameObject;		
						Destroy(rocket3, 10);
			
		}
		
	}
	
}

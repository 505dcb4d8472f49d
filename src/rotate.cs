/*
 * Fires a rigidbody copy of rocketPrefab from barrelEnd's position and rotation on each Fire1
 * press.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

    public GameObject rocketPrefab;
    public Transform barrelEnd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        if (Input.GetButtonDown("Fire1")) 
        {
            Rigidbody rocketInstance;
            rocketInstance = (Instantiate(rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject).GetComponent<Rigidbody>();
            // Both forces use the default force mode for a single call, so the launch goes forward
            // with an upward push a quarter as strong.
            rocketInstance.AddForce(barrelEnd.forward * 2000);
            rocketInstance.AddForce(barrelEnd.up * 500);
        
        }
	}

}

/*
 * Each physics step spins the bottle and pushes it up and to the left, with the leftward push half
 * the upward one. Thrust falls by 11 per step while it stays positive, so the lift fades.
 */
using UnityEngine;

public class BottleThrow : MonoBehaviour {

    public float thrust;

    public Rigidbody rb;
    public  float rotationSpeed;
	// Use this for initialization
	void Start () {

        rb = GetComponent<Rigidbody>();
    }
	
void FixedUpdate()
    {
        transform.Rotate(Vector3.right * Time.deltaTime * rotationSpeed);
        rb.AddForce(Vector3.up * thrust * Time.deltaTime);
        rb.AddForce(Vector3.left * ((thrust / 2) * Time.deltaTime));

        if(thrust > 0)
              thrust -= 11f;

    }
}

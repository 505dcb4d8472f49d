/*
 * Turns this object by the Horizontal and Vertical input axes within fixed limits. The turn is
 * applied by a method that Update schedules one second ahead on every frame.
 */
using UnityEngine;

public class test : MonoBehaviour {
		float rotationX = 0;
		[HideInInspector]
		public float rotationY=0;
		public static float offsetX=0;
		public static float offsetY;
		public float SenXMult;
		public float SenYMult;
	public GameObject rocketPrefab;
    public Transform barrelEnd;
		
		Quaternion originalRotation;
	public GUITexture shootbutton;
	public GameObject gun;
	private GameObject gamemanager;
	private GameObject cam;
		public float sensitivity = 4f;
		[HideInInspector]
		public float sensitivityAmt = 4f;
	
	Transform myTransform;
	
	public float minimumX = -360f, maximumX = 360f;
	public float minimumY = -85f;
	float maximumY = 85f;
	
	public float smoothSpeed = 0.35f;

	float offset = 1f;
	
	Vector3 speed = new Vector3(0f,1f,0f);
	
	float offset1 = 1f;
	
	public GUITexture righttouchpad;
	
	bool onpress;
	float ydiff;
	float inity;
	float xdiff;
	float initx;
	float dummyx;
	float dummyy;
	
	public static bool missionclicked;
		
	void Awake()
	{
		gamemanager = GameObject.Find("GameManager");
	}

	void Start () {
			myTransform = transform;
	}
	
	void Update () {
		// Each frame queues another call to waiting one second later, so the turning follows input
		// with a one-second lag.
		Invoke ("waiting", 1f);
	}

	void OnGUI(){
	}

void waiting()
{
		// Horizontal drives the X Euler angle at 50 degrees per second and Vertical drives the Y
		// angle at 20.
		rotationX += Input.GetAxis("Horizontal") * 50 * Time.deltaTime;
		rotationY += Input.GetAxis("Vertical") * 20 * Time.deltaTime;
		rotationX = ClampAngle (rotationX, -30, 30);
		rotationY = ClampAngle (rotationY, -45, 45);
	
		transform.eulerAngles = new Vector3(rotationX, rotationY, 0); 
}

 
	    /// <summary>
	    /// Wraps the angle into -360..360 by remainder, keeping its sign, then clamps it; 400 with
	    /// limits of ±30 becomes 40, then 30.
	    /// </summary>
	    public static float ClampAngle (float angle, float min, float max) {
			angle%=360;
		return Mathf.Clamp (angle, min, max);
	}
}

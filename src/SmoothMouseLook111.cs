/*
 * A first-person look-and-shoot controller. Start enables SmoothMouseLook and disables this
 * component, so Update runs only if something enables it again. When it runs, a click plays the
 * gun animation and, while bullets remain, spawns the projectile where a forward raycast hits. Yaw
 * and pitch build up from the mouse axes or from the static offsets, and the transform eases
 * toward them each frame.
 */
using UnityEngine;

public class SmoothMouseLook111 : MonoBehaviour
{
	public GUITexture t1;

	/// <summary>
	/// Accumulated yaw and pitch in degrees, added on top of originalRotation.
	/// </summary>
	[HideInInspector]public float rotationX;
	[HideInInspector]public float rotationY;
	[HideInInspector]public float inputY;
	public float rotationXtemp;
	public float rotationYtemp;
	
	private Quaternion originalRotation;
	
	private Transform myTransform;
	public float sensitivity  = 2f;
	[HideInInspector]public float sensitivityAmt  = 4;
	[HideInInspector]public float recoilX;
	[HideInInspector]public float recoilY; 
	public float minimumX  = -360F;
	public float maximumX  = 360F;
	
	public float minimumY  = -85F;
	public float maximumY  = 85F;

	public float smoothSpeed  = .35f;
	public float SenXMult;
	public float SenYMult;

	public GUIText x,y,x1,y1;
	/// <summary>
	/// Per-frame look input used instead of the mouse when MobileControll is set.
	/// </summary>
	public static float offsetX;
	public static float offsetY ;

	public bool MobileControll;

	private GameManager Manager;


	public static Vector2 JoystickAxis ;
	
	void  Start ()
	{

		GetComponent<SmoothMouseLook>().enabled = true;
		GetComponent<SmoothMouseLook111>().enabled = false;
		Manager = GameObject.Find("GameManager").GetComponent<GameManager>();

		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		
		myTransform = transform;
		originalRotation = myTransform.localRotation;
		
		// The base rotation keeps only the main camera's yaw, so pitch and roll start at zero.
		originalRotation.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);

		sensitivityAmt = sensitivity;

		t1= GameObject.Find("dummy").GetComponent<GUITexture>();

		// The crosshair is a square 5 % of the screen width wide, offset by half its size so it is
		// centred on its position.
		t1.pixelInset = new Rect(-Screen.width*.025F,-Screen.width*.025F,Screen.width*.05F,Screen.width*.05F);
	}
	
	public GameObject rocketPrefab;
	public GUITexture button;


	public GameObject gun;

	void Update () {

		Debug.DrawRay (transform.position, gameObject.transform.forward*100, Color.green);
		if (Input.GetMouseButtonDown (0)) {

			gun.GetComponent<Animation>().Play("shoot");
			// The shoot animation always plays, but firing needs bullets and a time scale of
			// exactly 1.
			if(GameManager.bulletcount > 0 && Time.timeScale == 1)
			{
				RaycastHit hit;
				// The projectile spawns at the hit point, or at the shooter's own position when
				// nothing is hit.
				if(Physics.Raycast(transform.position,gameObject.transform.forward,out hit))
				{
					GameObject rocketClone = Instantiate(rocketPrefab,hit.point,gameObject.transform.rotation) as GameObject;
					if(rocketClone)
						Debug.Log("BulletMove");
				}else{
					GameObject rocketClone = Instantiate(rocketPrefab,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				}
				GameManager.instance.ReduceBullets();
			}
		}

		// Skips look updates while paused, which also keeps the division by timeScale below from
		// using zero.
		if (Time.timeScale > 0 && Time.smoothDeltaTime > 0) {
			// Only the mouse path clamps the angles.
			if (MobileControll) {
				
				rotationX += offsetX * sensitivityAmt * SenXMult * Time.timeScale;
				
				rotationY += offsetY * sensitivityAmt * SenYMult * Time.timeScale;
				
			} else {
				
				rotationX += Input.GetAxisRaw ("Mouse X") * sensitivityAmt * Time.timeScale;
				rotationY += Input.GetAxisRaw ("Mouse Y") * sensitivityAmt * Time.timeScale;

				rotationX = ClampAngle (rotationX, minimumX, maximumX);
				rotationY = ClampAngle (rotationY, minimumY, maximumY);
			}
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);

			// At 60 fps and a time scale of 1, the factor is 0.35 × (1/60) × 60 = 0.35, so each
			// frame covers 35 % of the remaining turn.
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, originalRotation * xQuaternion * yQuaternion, smoothSpeed * Time.smoothDeltaTime * 60 / Time.timeScale);
			// Re-creating the rotation from its Euler angles with z 0 removes any roll the slerp
			// brings in.
			myTransform.rotation = Quaternion.Euler (myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, 0);

				
		}

	}

	public static int playerhealth = 1000;

	/// <summary>
	/// The modulo keeps the sign: -370 becomes -10, which stays within -85 to 85, while 100 clamps
	/// to 85.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		angle = angle % 360;
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}			
		}
		return Mathf.Clamp (angle, min, max);
	}

}

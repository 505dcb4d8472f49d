/*
 * Fires a projectile from barrelEnd when a touch is on the fire button, bullets remain and time
 * runs at normal speed. The shoot animation plays on every press, even with no bullets. After a
 * shot, Check is deferred; it deducts a bullet and sends "Check" to the GameManager object.
 * TempBool records whether the last press fired.
 */
using UnityEngine;

public class Shooting : MonoBehaviour
{
    public static bool TempBool;
   
    public GameObject rocketPrefab;
    public Transform barrelEnd;
    public GUITexture button;
   
    public GameObject Lfail;
    public GameObject Lcamplte;
	public GameObject gun;
	private GameObject gamemanager;
	
	void Awake ()
	{
		gamemanager = GameObject.Find ("GameManager");
	}

	void Start ()
	{
		
	}

	void Update ()
	{

		if (Input.GetMouseButtonDown (0)) {
			// This needs a mouse-button-down and at least one touch. Each touch inside the button
			// can fire, so two touches on it in one frame fire twice.
			if (Input.touchCount > 0) {
				for (int i =0; i < Input.touchCount; i++) {
					Rect buttonRect = button.GetScreenRect ();
					if (buttonRect.Contains (Input.GetTouch (i).position)) {
						gun.GetComponent<Animation> ().Play ("shoot");
						if (GameManager.bulletcount > 0) {
							if (Time.timeScale == 1) {
								GameObject rocketInstance = Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject;
								if (rocketInstance) {
									rocketInstance.GetComponent<Rigidbody> ().AddForce (barrelEnd.forward * 20000);
									TempBool = true;
								}
								// A zero delay still runs Check through Invoke, not inline.
								Invoke ("Check", (0f));
							}
						} else {
							TempBool = false;
						}
					}
				}
			}
		}
	}

	private void Check ()
	{
		GameManager.instance.ReduceBullets ();
		gamemanager.SendMessage ("Check");

	}
}

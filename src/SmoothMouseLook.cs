/*
 * Drives touch look and hit-scan shooting for a first-person view. Awake finds ten guns by name,
 * shows only the one whose 1-based index is stored under "SelectedGunNumber", and caches the
 * crosshair and GameManager. Start sizes the crosshair and finds the fire button by name. Each
 * frame LookAndShoot splits the touches: drags away from the fire button set the pitch and yaw
 * offsets, while a touch that begins on the button spends a bullet and raycasts from the screen
 * centre, destroying tagged targets and reporting the changes to GameManager. When no shot returns
 * early, the offsets accumulate into clamped angles. Everything runs only while the static
 * missionclicked is true and time is not paused.
 */
using System;
using UnityEngine;
using System.Linq;
using Object = UnityEngine.Object;

public class SmoothMouseLook : MonoBehaviour
{
    /// <summary>
    /// Awake replaces any inspector value with the GUITexture of the object named "dummy".
    /// </summary>
    public GUITexture t1;

    public GameObject rocketPrefab;
    public Transform barrelEnd;
    public GUITexture shootbutton;
    private GameObject gamemanager;
    private GameObject cam;
    public GUITexture righttouchpad;
    //***********************************************//
    private float rotationX;

    /// <summary>
    /// The yaw accumulator. Awake seeds it from the main camera's y angle, so the first clamp and
    /// assignment start from the current heading instead of 0.
    /// </summary>
    [HideInInspector]
    //*******************************************//
    public float rotationY;

    public static float offsetX = 0;
    public static float offsetY;
    //***********************************************//
    public float SenXMult;
    public float SenYMult;
    //***********************************************//
    public float sensitivity = 4f;

    [HideInInspector]
    public float sensitivityAmt = 4f;
    //***********************************************//
    public float minimumX = -360F;

    public float maximumX = 360F;
    //***********************************************//
    public float minimumY = -85F;

    public float maximumY = 85F;
    //***********************************************//
    private Quaternion originalRotation;
    //***********************************************//
    public float smoothSpeed = 0.35f; //**speed*********************************//
    //***********************************************//
    private Transform myTransform;
    //***********************************************//
    Vector3 speed = new Vector3(0.0f, 1.0f, 0.0f);
    /// <summary>
    /// Per-frame rotation deltas in degrees. They keep their value between frames until a touch
    /// phase sets them again, and Start zeroes them.
    /// </summary>
    float pitchOffset = 1.0f;
    float yawOffset = 1.0f;
    /// <summary>
    /// Awake writes slots 0–9 by fixed position and then disables every entry, so the array needs
    /// at least ten non-null entries.
    /// </summary>
    public GameObject[] TotalGuns;
    /// <summary>
    /// Static, so it is shared by all instances and can be changed from other classes; Start sets
    /// it true.
    /// </summary>
    public static bool missionclicked;

    void Awake()
    {
        // The lookups use exact object names, and index 0 holds "Gun1", which matches the 1-based
        // selection used below.
        TotalGuns[0] = GameObject.Find("Gun1");
        TotalGuns[1] = GameObject.Find("Gun2");
        TotalGuns[2] = GameObject.Find("Gun3");
        TotalGuns[3] = GameObject.Find("Gun4");
        TotalGuns[4] = GameObject.Find("Gun5");
        TotalGuns[5] = GameObject.Find("Gun6");
        TotalGuns[6] = GameObject.Find("Gun7");
        TotalGuns[7] = GameObject.Find("Gun8");
        TotalGuns[8] = GameObject.Find("Gun9");
        TotalGuns[9] = GameObject.Find("Gun10");

        for (int i = 0; i < TotalGuns.Length; i++)
        {
            TotalGuns[i].gameObject.SetActive(false);
        }
        // The stored number must be 1 to 10; a stored 3 shows TotalGuns[2], the "Gun3" object.
        TotalGuns[PlayerPrefs.GetInt("SelectedGunNumber") - 1].gameObject.SetActive(true);

        rotationY = Camera.main.transform.eulerAngles.y;
        t1 = GameObject.Find("dummy").GetComponent<GUITexture>();
        gamemanager = GameObject.Find("GameManager");
    }

    /// <summary>
    /// There is one effect prefab per bottle colour plus the special bottle. LookAndShoot spawns
    /// the matching prefab at the hit bottle's pose.
    /// </summary>
    public GameObject particalsBlue;
    public GameObject particalsGreen;
    public GameObject particalsRed;
    public GameObject particalsYellow;
    public GameObject particalsPink;
    public GameObject particalsSpcl;


    void Start()
    {
        // The crosshair is a square 5% of the screen width on each side, centred by an offset of
        // half its size. On a 1000-px-wide screen it gets the inset (-25, -25, 50, 50). Both axes
        // use the width, so it stays square.
        t1.pixelInset = new Rect(-Screen.width * 0.025f, -Screen.width * .025f, Screen.width * 0.05f, Screen.width * 0.05f);
        shootbutton = GameObject.Find("shoot-button").GetComponent<GUITexture>();
        righttouchpad = GameObject.Find("touchpad").GetComponent<GUITexture>();
        missionclicked = true;
        pitchOffset = 0.0f;
        yawOffset = 0.0f;
        cam = GameObject.Find("Main Camera");
        // A frozen rotation keeps the physics from turning this object against the angles set each
        // frame.
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
        myTransform = transform;
        originalRotation = myTransform.localRotation;
        print(originalRotation);
        // Only the camera's yaw is kept; pitch and roll are set to 0.
        originalRotation.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
        sensitivityAmt = sensitivity;
    }

    /// <summary>
    /// onpress marks a drag that began away from the fire button. initx and inity hold the last
    /// seen position, so each difference is the movement since the previous frame, not since the
    /// touch began.
    /// </summary>
    private bool onpress;
    private float ydiff, inity, xdiff, initx, dummyx, dummyy;

    /// <summary>
    /// It is reset at each shot and set by whichever bottle branch runs.
    /// </summary>
    private bool bottleHit;
    void Update()
    {
        LookAndShoot();
    }
    void LookAndShoot()
    {
        // The ray aims at the screen centre, where the crosshair sits, so the aim does not depend
        // on where the button is touched.
        float x = Screen.width / 2;
        float y = Screen.height / 2;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y, 0f));
        RaycastHit hit;



        // A time scale of 0 freezes both looking and shooting.
        if (Time.timeScale != 0f && missionclicked)
        {
            // Every touch goes through the same look state, so two drags away from the button in
            // one frame write the same positions and offsets.
            foreach (Touch t in Input.touches)
            {

                if (!(shootbutton.GetScreenRect().Contains(t.position)))
                {

                    if (t.phase == TouchPhase.Began)
                    {
                        onpress = true;
                        // Began only records the start point; this touch causes no rotation in
                        // that frame.
                        inity = t.position.y;
                        initx = t.position.x;

                    }

                    if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary)
                    {
                        // A zero delta, as in a resting finger, falls to the else branch and
                        // zeroes both offsets, which stops the turning.
                        if ((t.deltaPosition.y > 0f) || (t.deltaPosition.y < 0f) || (t.deltaPosition.x > 0f) || (t.deltaPosition.x < 0f))
                        {
                            if (onpress == true)
                            {
                                // Example: x moving from 300 to 320 gives xdiff 20 and a yaw
                                // offset of 4 degrees this frame. y moving from 200 to 190 gives a
                                // pitch offset of -2.
                                xdiff = t.position.x - initx;
                                initx = t.position.x;
                                ydiff = t.position.y - inity;
                                inity = t.position.y;
                                pitchOffset = ydiff * 0.2f;
                                yawOffset = xdiff * 0.2f;
                            }
                        }
                        else
                        {
                            pitchOffset = ydiff * 0.0f;
                            yawOffset = xdiff * 0.0f;
                        }
                    }
                    // Clearing onpress stops later Moved phases from rotating until a new touch
                    // begins.
                    if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                    {
                        onpress = false;
                        pitchOffset = 0;
                        yawOffset = 0;
                    }
                }

                // Only the Began phase fires, so holding the button fires once.
                if (shootbutton.GetScreenRect().Contains(t.position))
                {
                    if (t.phase == TouchPhase.Began)
                    {
                        bottleHit = false;
                        // This uses the same 1-based gun selection as Awake.
                        TotalGuns[PlayerPrefs.GetInt("SelectedGunNumber") - 1].GetComponent<Animation>().Play("Shoot");
                        // The bullet is deducted before the count check, so the check sees what is
                        // left after this shot, and the last bullet leaves 0.
                        GameManager.instance.ReduceBullets();
                        SoundController.Static.playgunshot();
                        print(" count " + GameManager.bulletcount);
                        if (GameManager.bulletcount >= 0)
                        {
                            // At any time scale other than 1, the bullet is still spent, but no
                            // raycast runs and the method goes on to the rotation step.
                            if (Time.timeScale == 1)
                            {
                                // The range is 1000 units; a miss still spends the bullet.
                                if (Physics.Raycast(ray, out hit, 1000f))
                                {
                                    // Each colour branch follows the same steps: play the sound,
                                    // spawn the effect at the bottle and destroy it after 1 s,
                                    // destroy the bottle at once, add one point and remove one
                                    // target.
                                    if (hit.collider.gameObject.tag == "bottleblue")
                                    {
                                        if (!bottleHit)
                                        {
                                            bottleHit = true;
                                            SoundController.Static.Playbottleshoot();
                                            GameObject explosion = Instantiate(particalsBlue, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation) as GameObject;
                                            Destroy(explosion, 1.0f);
                                            Destroy(hit.collider.gameObject);
                                            GameManager.instance.IncreaseScore();
                                            GameManager.instance.DecreaseTgcount();
                                        }
                                        print("collision happend");
                                    }
                                    if (hit.collider.gameObject.tag == "bottlered")
                                    {
                                        if (!bottleHit)
                                        {
                                            bottleHit = true;
                                            SoundController.Static.Playbottleshoot();
                                            Debug.Log("red");
                                            GameObject explosion = Instantiate(particalsRed, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation) as GameObject;
                                            Destroy(explosion, 1.0f);
                                            Destroy(hit.collider.gameObject);
                                            GameManager.instance.IncreaseScore();
                                            GameManager.instance.DecreaseTgcount();
                                        }
                                        print("collision happend");
                                    }

                                    if (hit.collider.gameObject.tag == "bottleGreen")
                                    {
                                        if (!bottleHit)
                                        {
                                            bottleHit = true;
                                            SoundController.Static.Playbottleshoot();
                                            print("green");
                                            GameObject explosion = Instantiate(particalsGreen, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation) as GameObject;
                                            Destroy(explosion, 1.0f);
                                            Destroy(hit.collider.gameObject);
                                            GameManager.instance.IncreaseScore();
                                            GameManager.instance.DecreaseTgcount();
                                        }
                                        print("collision happend");
                                    }
                                    if (hit.collider.gameObject.tag == "bottleYellow")
                                    {
                                        if (!bottleHit)
                                        {
                                            bottleHit = true;
                                            SoundController.Static.Playbottleshoot();
                                            GameObject explosion = Instantiate(particalsYellow, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation) as GameObject;
                                            Destroy(explosion, 1.0f);
                                            Destroy(hit.collider.gameObject);
                                            GameManager.instance.IncreaseScore();
                                            GameManager.instance.DecreaseTgcount();
                                        }
                                        print("collision happend");
                                    }
                                    if (hit.collider.gameObject.tag == "bottlePink")
                                    {
                                        if (!bottleHit)
                                        {
                                            bottleHit = true;
                                            SoundController.Static.Playbottleshoot();
                                            GameObject explosion = Instantiate(particalsPink, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation) as GameObject;
                                            Destroy(explosion, 1.0f);
                                            Destroy(hit.collider.gameObject);
                                            GameManager.instance.IncreaseScore();
                                            GameManager.instance.DecreaseTgcount();
                                        }
                                        print("collision happend");
                                    }
                                    // The special bottle uses the bonus score and also adds
                                    // bullets and time. It plays the same sound as the other
                                    // bottles.
                                    if (hit.collider.gameObject.tag == "Spclbottle")
                                    {
                                        if (!bottleHit)
                                        {
                                            bottleHit = true;
                                            SoundController.Static.Playbottleshoot();
                                            GameObject explosion = Instantiate(particalsSpcl, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation) as GameObject;
                                            Debug.Log("Score +2");
                                            Destroy(explosion, 1.0f);
                                            Destroy(hit.collider.gameObject);
                                            GameManager.instance.IncreaseScorebybonus();
                                            GameManager.instance.DecreaseTgcount();
                                            GameManager.instance.IncreaseBullets();
                                            GameManager.instance.increaseTime();
                                        }
                                        print("collision happend");
                                    }
                                    // A box is not guarded by bottleHit and does not count as a target.
                                    // It only adds bullets.
                                    if (hit.collider.gameObject.tag == "Box")
                                    {
                                        SoundController.Static.Playbottleshoot();
                                        Debug.Log("bullets +2");
                                        Destroy(hit.collider.gameObject);
                                        GameManager.instance.IncreaseBullets();
                                        print("collision happend");
                                    }
                                }
                                // The return skips any remaining touches and the rotation step, so
                                // a drag in the same frame as a shot does not turn the view.
                                return;
                            }
                        }
                    }
                }
            }


            // This adds to the local angles, but the assignment below overwrites the world angles
            // with the clamped accumulators, and those decide the final pose.
            transform.localEulerAngles += new Vector3(pitchOffset, yawOffset, 0.0f);

            // An upward drag (positive ydiff) lowers rotationX, and in Unity a smaller x angle
            // tilts the view upward.
            rotationX -= pitchOffset;
            rotationY += yawOffset;

            // rotationX is the pitch, so it takes the ±85 Y limits; the yaw takes the ±360 X limits.
            rotationX = ClampAngle(rotationX, minimumY, maximumY);
            rotationY = ClampAngle(rotationY, minimumX, maximumX);

            // Roll is always set to 0.
            transform.eulerAngles = new Vector3(rotationX, rotationY, 0);
        }
    }

    /// <summary>
    /// C# % keeps the sign, so -450 becomes -90 and 725 becomes 5 before the clamp. With limits of
    /// ±85, 100 comes back as 85.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        angle = angle % 360;
        if ((angle >= -360F) && (angle <= 360F))
        {
            if (angle < -360F)
            {
                angle += 360F;
            }
            if (angle > 360F)
            {
                angle -= 360F;
            }
        }
        return Mathf.Clamp(angle, min, max);
    }

}

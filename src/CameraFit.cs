/*
 * Compares the screen's aspect ratio with 16:9 and sets the camera's field of view to 70 on
 * narrower screens; for example, 4:3 gives 1.333 / 1.778 = 0.75, which is below 1.
 */
using UnityEngine;

public class CameraFit : MonoBehaviour {

	// Use this for initialization
	void Start () {

        float defaultScreenRatio = 16f / 9f;

        float currentScreenRatio = (float)Screen.width / (float)Screen.height;

        float correctionRatio = currentScreenRatio / defaultScreenRatio;

        Camera cam = GetComponent<Camera>();


        if (correctionRatio < 1)
        {
            print("less ");
            cam.fieldOfView = 70;
        }
        else
        {
         
            print(" not less ");
        }
	
	}
}

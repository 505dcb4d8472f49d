/*
 * Mutes this object's AudioSource unless the stored musicKey is 0, and a missing key reads as 0.
 */
using UnityEngine;

public class CheckBgSound : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (PlayerPrefs.GetInt("musicKey") == 0)
        {
            this.gameObject.GetComponent<AudioSource>().mute = false;
        }
        else
        {

            this.gameObject.GetComponent<AudioSource>().mute = true;
           
        }

	}
	
}

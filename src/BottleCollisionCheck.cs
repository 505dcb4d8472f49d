/*
 * Reacts only to the first contact with an object tagged Ground. Unless this is a fly bottle, that
 * contact reports level failure to the GameManager. It then spawns the blast effect at the
 * bottle's position and destroys the bottle.
 */
using UnityEngine;

public class BottleCollisionCheck : MonoBehaviour {

    bool isActive;
    public GameObject blastParticle;
    public bool isFlyBottle;
	// Use this for initialization
	void Start () {

        isActive = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}




    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "Ground")
        {

            print(collision.gameObject.tag + " name");

            if (isActive)
            {
                // This is cleared before acting, so a second ground contact before destruction
                // does nothing.
                isActive = false;

                if (!isFlyBottle)
                {

                    GameManager.instance.LevelFailedCall();
                }
                Instantiate(blastParticle, gameObject.transform.position, Quaternion.identity);
                Destroy(this.gameObject);
        }

        }


    }


    void LevelFailed()
    {
        Application.LoadLevel("LevelFailedd");

    }
}

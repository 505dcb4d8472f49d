using UnityEngine;

public class InstBottle : MonoBehaviour {

    public GameObject Animal;
    public GameObject InstPos;


	// Use this for initialization
	void Start () {

        print("aaaa");
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}


    void OnTriggerEnter(Collider Coll)
    {
        print(Coll.gameObject.name);

        // Only colliders tagged "Hand" spawn a copy, placed at InstPos's position and rotation.
        if (Coll.gameObject.tag == "Hand")
        {

            Instantiate(Animal, InstPos.transform.position, InstPos.transform.rotation);

        }
    
    
    }
}

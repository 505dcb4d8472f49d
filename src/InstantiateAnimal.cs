using UnityEngine;

public class InstantiateAnimal : MonoBehaviour {

    public GameObject Animal;

    public float StartTime;
    public float RepeatTime;

	// Use this for initialization
	void Start () {
	
        // Spawns a copy here every RepeatTime seconds, the first after StartTime seconds.
        InvokeRepeating("InstAnimal", StartTime, RepeatTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}



    void InstAnimal()
    {


        Instantiate(Animal, this.transform.position, this.transform.rotation);
        
    }
    

}

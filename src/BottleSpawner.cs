/*
 * Spawns a random bottle prefab at this object's position and rotation, first immediately and then
 * every spawnTime seconds.
 */
using UnityEngine;

public class BottleSpawner : MonoBehaviour {

    public GameObject[] bottles;

    public int spawnTime;

    int randomBottle;
	// Use this for initialization
	void Start () {


        InvokeRepeating("Spawn", 0f, spawnTime);


	}


    void Spawn()
    {

        // With int arguments the upper bound is excluded, so the index always lands inside the
        // array.
        randomBottle = Random.Range(0, bottles.Length);

        Instantiate(bottles[randomBottle], transform.position, transform.rotation);

    }


}

/*
 * Spawns one of three car templates at random on a timer; Start schedules InstantiateCar, which
 * picks an index and clones that car at its own position and rotation.
 */
using UnityEngine;

public class InstCar : MonoBehaviour
{
    public GameObject Car1;
    public GameObject Car2;
    public GameObject Car3;
    public int RandomNumber;
    public int InstTime;

    void Start()
    {
        RandomNumber = Random.Range(0,3);
        // The first spawn comes after one second, then one every InstTime seconds.
        InvokeRepeating("InstantiateCar", 1, InstTime);
    }

    private void InstantiateCar()
    {
        // Integer Range excludes the 3, giving 0, 1 or 2.
        RandomNumber = Random.Range(0, 3);
        Debug.Log(RandomNumber);

        if (RandomNumber == 0)
        {
            Instantiate(Car1, Car1.transform.position, Car1.transform.rotation);
        }
        if (RandomNumber == 1)
        {
            Instantiate(Car2, Car2.transform.position, Car2.transform.rotation);
        }
        if (RandomNumber == 2)
        {
            Instantiate(Car3, Car3.transform.position, Car3.transform.rotation);
        }
    }

    void Update()
    {

    }
}

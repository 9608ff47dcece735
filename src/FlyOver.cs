/*
 * Spawns one randomly chosen hoverObject at a randomly chosen spawnPoint each time the timer
 * reaches spawnTime, then resets the timer to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlyOver : MonoBehaviour
{
    public float spawnTime;
    public float time;

    public GameObject[] hoverObject;
    public Transform[] spawnPoint;

    void Start()
    {
        
    }

    void Update()
    {
        SpawnRandomObject();
    }

    void SpawnRandomObject()
    {
        time += Time.deltaTime * 1;

        if(time >= spawnTime)
        {
            // The integer Random.Range excludes its upper bound, so both indices stay inside their
            // arrays.
            int randomSpawnPoint = Random.Range(0, spawnPoint.Length);
            int randomObject = Random.Range(0, hoverObject.Length);

            Instantiate(hoverObject[randomObject], spawnPoint[randomSpawnPoint].position, spawnPoint[randomSpawnPoint].rotation);

            time = 0;
        }
    }

} //end of class

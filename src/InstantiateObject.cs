/*
 * Spawns one copy of ObjectCreate at createSpawn's position and rotation whenever
 * instantiateGameObject is set true, then clears the flag so each setting spawns once.
 */
using UnityEngine;

public class InstantiateObject : MonoBehaviour
{
    public bool instantiateGameObject;
    public GameObject createSpawn;
    public GameObject ObjectCreate;

    void Start()
    {
        
    }

    void Update()
    {
        if (instantiateGameObject == true)
        {
            Instantiate(ObjectCreate, createSpawn.transform.position, createSpawn.transform.rotation);
            instantiateGameObject = false;
        }
    }
} //end of class

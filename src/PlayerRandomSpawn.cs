/*
 * Picks one spawn point at start and leaves only that one active.
 */
using UnityEngine;

public class PlayerRandomSpawn : MonoBehaviour
{
    public GameObject[] spawnPoints;
    public int randomSpawnIndex;

    void Start()
    {
        // The upper bound is exclusive, so with three points the index is 0, 1 or 2.
        randomSpawnIndex = Random.Range(0, spawnPoints.Length);
        RandomSpawnPoint(randomSpawnIndex);
    }

    void Update()
    {

    }

    void RandomSpawnPoint(int num)
    {
        for (int i = 0; i < spawnPoints.Length; i++)
        {
            if (i == num)
            {
                spawnPoints[i].SetActive(true);
            }
            else
            {
                spawnPoints[i].SetActive(false);
            }
        }
    }
}

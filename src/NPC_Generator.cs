/*
 * Spawns a random prefab at a random preset position, identity rotation, every spawnInterval
 * seconds after an initial startInterval delay.
 */
using UnityEngine;

public class NPC_Generator : MonoBehaviour
{
    public GameObject[] npcPrefabs;
    public Vector3[] spawnPointsForDuty;

    public float spawnInterval, startInterval;


    void Awake()
    {
        InvokeRepeating("_Generate" , startInterval , spawnInterval);
    }


    void _Generate()
    {
        // Integer Random.Range excludes its maximum, keeping both indices in bounds.
        int indexSpp = Random.Range(0 , spawnPointsForDuty.Length);
        int indexPre = Random.Range(0 , npcPrefabs.Length);

        Vector3 position = spawnPointsForDuty[indexSpp];
        GameObject prefab = npcPrefabs[indexPre];

        Instantiate(prefab , position , Quaternion.identity);
    }
}

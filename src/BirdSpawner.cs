/*
 * After spawnDelay seconds, then every spawnTime seconds, Spawn clones a random enemies entry here
 * and replays every child particle system.
 */
using UnityEngine;

public class BirdSpawner : MonoBehaviour {

    public GameObject[] enemies;
    void Start ()
    {
        InvokeRepeating("Spawn", spawnDelay, spawnTime);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public float spawnTime = 5f;
    public float spawnDelay = 3f;

    void Spawn ()
    {
        // Integer Random.Range excludes its upper bound, so indices run from 0 to Length-1.
        GameObject enemyType = enemies[Random.Range(0, enemies.Length)];
        Instantiate(enemyType, transform.position, transform.rotation);

        ParticleSystem[] rainPart = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem part in rainPart)
        {
            part.Play();
        }
    }
}

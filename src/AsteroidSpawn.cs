/*
 * Spawns an asteroid at x = -10 at a random height, starting at once and repeating every 2 /
 * difficulty seconds.
 */
using UnityEngine;

public class AsteroidSpawn : MonoBehaviour {

    public Rigidbody2D asteroid;
    public Rigidbody2D asteroidInstance;
    private Vector3 spawnPosition;

	// Use this for initialization
	void Start () {
        // With a difficulty of 2, one asteroid spawns every second.
        InvokeRepeating("Initiate", 0f, 2f / PlayerPrefs.GetInt("difficulty"));
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void Initiate() {
        spawnPosition = new Vector3(-10,Random.Range(-4.5f,4f));
        asteroidInstance = Instantiate(asteroid, spawnPosition, Quaternion.identity) as Rigidbody2D;
    }
}

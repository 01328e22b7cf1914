/*
 * Spawns the Enemy prefab at one of seven spawn points chosen at random, on a timer that gets
 * shorter after each spawn. Update counts elapsed time up to endTime, spawns, resets the count and
 * cuts endTime by 0.1 while it is still at least 1.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour {

    public Transform enemySpawnPoint;
    public Rigidbody2D Enemy;
    public Rigidbody2D enemyInstance;
    float startTime;
    public float endTime;
    public int enemyCount = 100;
    public Transform spawn1;
    public Transform spawn2;
    public Transform spawn3;
    public Transform spawn4;
    public Transform spawn5;
    public Transform spawn6;
    public Transform spawn7;
    // Use this for initialization
    void Start()
    {
        // Starting the count at 3 makes the first spawn come 3 seconds sooner than endTime, or at
        // once if endTime is 3 or less.
        startTime = 3f;
    }

    // Update is called once per frame
    void Update()
    {
        startTime += Time.deltaTime;
        if (startTime >= endTime)
        {
            spawnUnit();
            startTime = 0f;
            // The check comes before the subtraction, so endTime settles about 0.1 below 1. For
            // example, 2 goes 1.9, 1.8 and so on down to roughly 0.9, with float rounding deciding
            // the exact stop.
            if (endTime >= 1f)
            {
                endTime -= 0.1f;
            }
            Debug.Log("SpawnTimer: " + endTime);
        }
    }

    void spawnUnit()
    {
        // The integer range gives 0 to 6, so all seven points are reachable and the null branch is
        // never hit from here.
        int random = Random.Range(0,7);
        Vector3 randomPos = spawnPosition(random).position;
        enemyInstance = Instantiate(Enemy, randomPos, Quaternion.identity) as Rigidbody2D;
    }

    /// <summary>
    /// Maps an index to a spawn point: 6 or more all map to spawn7, and negatives return null.
    /// </summary>
    Transform spawnPosition(int random)
    {
        if (random == 0)
        {
            return spawn1;
        }
        else if (random == 1)
        {
            return spawn2;
        }
        else if (random == 2)
        {
            return spawn3;
        }
        else if (random == 3)
        {
            return spawn4;
        }
        else if (random == 4)
        {
            return spawn5;
        }
        else if (random == 5)
        {
            return spawn6;
        }
        else if (random >= 6)
        {
            return spawn7;
        }
        else
        {
            return null;
        }
    }
}

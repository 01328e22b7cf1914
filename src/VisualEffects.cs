/*
 * Spawns explosion and spark prefabs at given positions through the static Instance, which Awake
 * sets, so callers need this component awake first.
 */
using UnityEngine;

public class VisualEffects : MonoBehaviour 
{
    public GameObject explosion, spark;
    public static VisualEffects Instance;

	// Use this for initialization
    void Awake ()
    {
        Instance = this;
    }

    public void DeathEffect(Vector3 position)
    {
        // Enlarges the shared explosion prefab to 6 only for this spawn, then restores it to 3.
        explosion.transform.localScale = new Vector3(6, 6, 1);
        Instantiate(explosion, position, Quaternion.identity);
        explosion.transform.localScale = new Vector3(3, 3, 1);
    }


    public void SparkEffect(Vector3 position)
    {
        Instantiate(spark, position, Quaternion.identity);
    }
}

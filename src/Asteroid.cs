/*
 * Moves an asteroid across the field and either breaks it apart or lets it damage the player on
 * contact. Start gives it a lifetime by tag, a random speed, spin and sprite. Update moves and
 * spins it, and once health reaches zero it removes the asteroid. A large ("Asteroid") one first
 * spawns three small pieces at its position. When an asteroid hits the Player, shield damage is
 * applied first and hull damage follows once the shield is at or below zero. The asteroid is
 * destroyed by the hit.
 */
using UnityEngine;

public class Asteroid : MonoBehaviour {

    float rand;
    float smrand;
    public float moveSpeed;
    public Sprite asteroid1;
    public Sprite asteroid2;
    public Sprite asteroid3;
    public Transform exp;
    public int health = 4;
    public int shieldDmg;
    public int hullDmg;
    public Rigidbody2D small; 
    public Rigidbody2D smallInstance1;
    public Rigidbody2D smallInstance2;
    public Rigidbody2D smallInstance3;

    // Use this for initialization
    void Start () {
        // Large asteroids last 15 seconds and smaller pieces last 8, so off-screen rocks are
        // cleared even if nothing hits them.
        if(gameObject.tag == "Asteroid") {
        Destroy(gameObject, 15f);
        }
        else {
             Destroy(gameObject, 8f);
        }

        moveSpeed = Random.Range(1.5f, 4.5f);

        // The integer Random.Range gives 50 to 199, stored as a float. The value both picks the
        // sprite and sets the spin speed in degrees per second. A roll of 150 falls in the second
        // branch, so the third branch covers 151 to 199.
        rand = Random.Range(50, 200);
        // This is the vertical drift factor for small pieces, from -1 to 2, so fragments drift
        // upward more often than downward.
        smrand = Random.Range(-1f, 2f);
        
        if (rand >= 50 && rand <= 100) {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = asteroid1;
        }
        else if (rand >= 101 && rand <= 150) {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = asteroid2;
        }
        else if (rand >= 150 && rand <= 200) {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = asteroid3;
        }



    }

    void Update() {
        if (this.gameObject.tag == "AsteroidSm") {
            transform.Translate(0, smrand * moveSpeed * Time.deltaTime, 0);
        }
        // Translate works in local space by default, so the Rotate below turns the direction of
        // travel as the rock spins.
        transform.Translate(moveSpeed * Time.deltaTime, 0, 0);
        transform.Rotate(0, 0, (rand * Time.deltaTime));


        // Nothing in this class lowers health. Each fragment rolls its own speed and drift in its
        // own Start, so the three copies spread apart.
        if (health <= 0) {
            Vector3 part = new Vector3(transform.position.x, transform.position.y);

            if (this.gameObject.tag == "Asteroid") {
                BattleSounds.Instance.MakeAsteroidSound();
                smallInstance1 = Instantiate(small, part, Quaternion.identity) as Rigidbody2D;
                smallInstance2 = Instantiate(small, part, Quaternion.identity) as Rigidbody2D;
                smallInstance3 = Instantiate(small, part, Quaternion.identity) as Rigidbody2D;
            }

            Destroy(this.gameObject);
            }
        }

    void OnCollisionEnter2D(Collision2D col) {
        if (col.gameObject.tag == "Player") {

            col.gameObject.GetComponent<PlayerControl>().shake = 0.3f;

            if (this.gameObject.tag == "AsteroidSm") {
                BattleSounds.Instance.MakeHitSound();
            }
            else {
                BattleSounds.Instance.MakeExplosionSound();
            }

            /* ASTEROID DAMAGE */
            Instantiate(exp, transform.position, Quaternion.identity);

            
            // Example: with shield 4 and a roll of 8, the shield drops to -4. The second check
            // then also takes 5 to 8 hull on the same hit.
            shieldDmg = Random.Range(6,11);
            if (col.gameObject.GetComponent<PlayerControl>().shield > 0) {
                col.gameObject.GetComponent<PlayerControl>().shield -= shieldDmg;
            }
            if (col.gameObject.GetComponent<PlayerControl>().shield <= 0) {
                hullDmg = Random.Range(5,9);
                col.gameObject.GetComponent<PlayerControl>().hull -= hullDmg;
            }

            Destroy(this.gameObject);

        }
    }
}

/*
 * Drives one squad fighter. Each physics step it thrusts and turns toward either the player ship
 * or the nearest enemy, aiming at a jittered offset. A repeating timer fires a single missile or a
 * laser at "Player" or "Enemy". patrolTarget and target are public strings chosen by whoever
 * deploys the fighter, and FindClosestEnemy comes from Ship.
 */
using UnityEngine;

public class Fighter : Ship {

    public string patrolTarget;
    public string target;
    public GameObject playerShip;
    public GameObject enemyShip;
    public float shootFrequency;
    /// <summary>
    /// rand is the aim jitter added to both x and y; PatrolRandom re-rolls it every second between
    /// -1 and 1.
    /// </summary>
    float rand = 0.3f;

	// Use this for initialization
	void Start () {
        enemyShip = FindClosestEnemy();
        playerShip = GameObject.Find("Player");
	    // Each fighter shifts its interval by up to ±0.2 seconds once, so squad members don't all
	    // fire in the same frame.
	    shootFrequency += Random.Range(-0.2f,0.2f);
        InvokeRepeating("PatrolRandom", 0f, 1);
        InvokeRepeating("Shoot",shootFrequency,shootFrequency);
	}

    void FixedUpdate() {
        Patrol();
    }

    void Patrol() {
        // While either ship is missing, the fighter neither thrusts nor turns and searches for the
        // nearest enemy again every physics step.
        if (playerShip && enemyShip) {
            ThrustForward();
            if (patrolTarget == "Player") {
                RotateToPoint(new Vector3(playerShip.transform.position.x + rand, playerShip.transform.position.y + rand, playerShip.transform.position.z), 6f);
            }
            else if (patrolTarget == "Enemy") {
                RotateToPoint(new Vector3(enemyShip.transform.position.x + rand, enemyShip.transform.position.y + rand, enemyShip.transform.position.z), 6f);
            }
        }
        else {
            enemyShip = FindClosestEnemy();
        }
    }

    void PatrolRandom() {
        rand = Random.Range(-1.0f, 1.0f);
    }

	void Shoot () {

        // The integer roll is -2 to 1, so three in four shots are a single missile and one in four
        // is a laser. This local rand hides the aim-jitter field.
        int rand = Random.Range(-2, 2);

        // Any target other than "Player" makes the fighter shoot at "Enemy".
        if (target == "Player") {
            if (rand <= 0) {
                StartCoroutine(ShootMissiles(1, "Player"));
            }
            else {
                ShootLaser();
                BattleSounds.Instance.FighterLaser();
            }
        }
        else {
            if (rand <= 0) {
                StartCoroutine(ShootMissiles(1, "Enemy"));
            }
            else {
                ShootLaser();
                BattleSounds.Instance.FighterLaser();
            }
        }
    }
}

/*
 * Controls the enemy mothership. It alternates between hovering near the player and flying to
 * random points, fires its main laser on a random timer, and periodically launches fighter squads
 * and missile volleys. Movement, shooting and deployment come from Ship. Start caches the player
 * and the glow sprite, then schedules the repeating squad and missile calls. Update fades the
 * glow, runs the shot timer and steers, while FixedUpdate applies thrust.
 */
using UnityEngine;
using System.Collections;

public class Enemy : Ship {

    /// <summary>
    /// The f_ values are the stats handed to each deployed fighter squad, and f_missiles is the
    /// count per missile volley.
    /// </summary>
    public int f_shield = 100;
    public int f_hull = 100;
    public int f_speed = 1;
    public int f_laser_dmg = 12;
    public int f_missile_dmg = 10;
    public int f_missiles = 6;
    public int missiles = 5;
    public Transform player;

    private SpriteRenderer igniteEffect;
    private Color igniteColor;
    private Animator igniteAnim;


    public float shootInterval = 9f;
    public float shootTimer = 0f;

    public float moveTimer = 3f;
    private float temp_moveTimer;

    public float spawnSquadInterval = 8f;
    public float currentFighters = 0f;

    public float missileInterval = 7f;
    public float maxFightersAllowed = 12f;

    private int randSpawn;

    private int randMoveX;
    private int randMoveY;
    public bool followPlayer = true;

    private Vector3 rotateTarget;
    // Use this for initialization
    void Start () {
        // The "continue" flag is cleared at battle start; the continue and quit menus set it back
        // to 1.
        PlayerPrefs.SetInt("continue", 0);
        player = GameObject.Find("Player").transform;
        igniteEffect = transform.Find("EnemyIgnite").GetComponent<SpriteRenderer>();
        igniteAnim = transform.Find("EnemyIgnite").GetComponent<Animator>();
        igniteAnim.speed = 3f;
        igniteColor = igniteEffect.color;
        // The glow starts fully transparent and is shown only when a shot is charging.
        igniteEffect.color = new Color(igniteColor.r, igniteColor.g, igniteColor.b, 0f);
        temp_moveTimer = moveTimer;

        randMoveX = Random.Range(-15, 15);
        randMoveY = Random.Range(-9,9);
        rotateTarget = new Vector3(randMoveX,randMoveY,0);

        shootInterval = Random.Range(6.0f, 11.0f);

        // The integer roll is -2 to 1, so squads come every 6 to 9 seconds and missiles every 5 to
        // 8, fixed for this battle.
        randSpawn = Random.Range(-2,2);


        InvokeRepeating("EnemyDeployFighters", 4f, spawnSquadInterval + randSpawn);
        InvokeRepeating("EnemyMissiles", missileInterval + randSpawn, missileInterval + randSpawn);
	}

    /// <summary>
    /// Squads are added only while fewer than 12 EnemyFighter objects exist. Rolls of -2 to 0 (3 in
    /// 5) pass "Player" twice; rolls of 1 or 2 pass "Enemy" as the last argument.
    /// </summary>
    void EnemyDeployFighters() {
        GameObject[] fighters = GameObject.FindGameObjectsWithTag("EnemyFighter");

        if (fighters.Length < maxFightersAllowed) {
            int rand = Random.Range(-2, 3);
            if (rand <= 0) {
                DeployFighters(5, f_shield, f_hull, f_speed, f_missile_dmg, f_laser_dmg, "Player", "Player");
            }
            else {
                DeployFighters(5, f_shield, f_hull, f_speed, f_missile_dmg, f_laser_dmg, "Player", "Enemy");
            }
        }
    }

    /// <summary>
    /// Every moveTimer seconds (3 by default) this picks a new point in x -15..14 and y -9..8 and
    /// flips followPlayer, so the two patrol modes alternate.
    /// </summary>
    void MoveUpdate() {
        if (moveTimer <= 0f) {
            randMoveX = Random.Range(-15, 15);
            randMoveY = Random.Range(-9, 9);
            rotateTarget = new Vector3(randMoveX, randMoveY, 0);
            moveTimer = temp_moveTimer;
            followPlayer = !followPlayer;
        }
        else
        {
            moveTimer -= Time.deltaTime;
        }
    }
    void FleeOrChase() {
       


    }



	void EnemyMissiles() {
		StartCoroutine (ShootMissiles (f_missiles, "Player"));
	}

    void FixedUpdate() {
        ThrustForward();
    }

	// Update is called once per frame
	void Update () {
        IgniteFade();
        randomShoot();
        MoveUpdate();
        if (player) {
            Patrol();
        }
	}

    void IgniteFade() {

        // Alpha drops by 0.2 per second, so a full glow fades in 5 seconds; the >= 0 check lets it
        // dip just below zero once.
        if (igniteEffect.color.a >= 0) {
            igniteEffect.color = new Color(igniteColor.r, igniteColor.g, igniteColor.b,igniteEffect.color.a - Time.deltaTime/5);
        }

    }

    void Patrol() {

        if (player && followPlayer) {
            // The offset keeps the ship off the player's exact spot: at most about 3 units in x
            // and about 2 in y.
            RotateToPoint(new Vector3(player.position.x + (randMoveX/5f), player.position.y + (randMoveY/4f), player.position.z), 0.5f);
        }
        else {
            RotateToPoint(rotateTarget, 0.5f);
        }
    }

    /// <summary>
    /// shootInterval is rolled once in Start (6 to 11 seconds). When it elapses, the glow and pulse
    /// animation start, and DefaultFire shoots 0.5 seconds later, so the glow warns of the shot.
    /// rotateTarget is also moved to the player's current position.
    /// </summary>
    void randomShoot() {

        shootTimer += Time.deltaTime;

        if (shootTimer > shootInterval) {

            rotateTarget = player.position;
            StartCoroutine("DefaultFire");
            
            igniteEffect.color = igniteColor;
            igniteAnim.Play("pulser", -1, 0f);
            shootTimer = 0f;
        }
    }

    IEnumerator DefaultFire() {
        yield return new WaitForSeconds(.5f);
        igniteEffect.color = igniteColor;
        BattleSounds.Instance.MainLaser();
        ShootLaser();
        
    }
}

/*
 * Steers a projectile toward a point fixed at launch. FixedUpdate pushes it forward with the
 * inherited thrust, and Update turns it toward that point at rate 4. When target is "Enemy", the
 * point is the nearest enemy's position; otherwise it is one of four marker objects chosen by
 * player speed.
 */
using UnityEngine;

public class Missile : Projectile {

	private Vector3 rotateTarget;
	public string target;

	public GameObject playerShip;
	public GameObject enemyShip;

	// Use this for initialization
	void Start () {
	
		// The aim is taken only once, so a moving enemy is not followed. With no enemy found,
		// rotateTarget stays at the zero vector.
		if(target == "Enemy"){
			enemyShip = FindClosestEnemy();
			if(enemyShip){
				rotateTarget = enemyShip.transform.position;
			}
		}
		else{
			float playerSpeed = GameObject.Find("Player").rigidbody2D.velocity.magnitude;
			float rangeX = Random.Range(-2f,2f);
			float rangeY = Random.Range(-2f,2f);
			float rangeSpeed = Random.Range(-1f,1f);

			speed = speed + rangeSpeed;

			// A velocity magnitude is never negative, so exactly one band matches. For example, a
			// speed of 3.0 falls in [2.8, 3.4) and picks the third marker.
			if(playerSpeed >= 0 && playerSpeed<2.2){
				playerShip = GameObject.Find("EnemyMissileTarget1");
			}
			else if(playerSpeed >= 2.2 && playerSpeed <2.8){
				playerShip = GameObject.Find("EnemyMissileTarget2");
			}
			else if(playerSpeed >= 2.8 && playerSpeed < 3.4){
				playerShip = GameObject.Find("EnemyMissileTarget3");
			}
			else if(playerSpeed >= 3.4){
				playerShip = GameObject.Find("EnemyMissileTarget4");
			}

			// Random offsets of up to 2 units per axis spread the aim around the marker.
			rotateTarget = new Vector3(playerShip.transform.position.x + rangeX,playerShip.transform.position.y + rangeY,playerShip.transform.position.z);

		}
		StartCoroutine("destroyObj");
	}


	void FixedUpdate () {

		ThrustForward();

	}

	void Update(){

		RotateToPoint(rotateTarget, 4);

	}

	void AdjustRotation(){

		if(playerShip && enemyShip) {
						if(target == "Player"){
								rotateTarget = playerShip.transform.position;
						}
						else if(target == "Enemy"){
								rotateTarget = enemyShip.transform.position;
						}
				}
	}

}

/*
 * A moving shot that flies forward every frame and, after destroyTimer seconds, explodes and
 * removes itself. On trigger contact it compares its shotBy tag with the hit object's tag, so a
 * Ship takes damage only from the other side. doDamage deals no damage itself; it spawns the
 * explosion and destroys the projectile, and the handleDamage call made before it applies the
 * damage.
 */
using UnityEngine;
using System.Collections;

public class Projectile : Movable {
	
	public int damage;
	public int destroyTimer;
	public string shotBy;
	public Transform exp;
	
	void Start () {
		StartCoroutine("destroyObj");
	}
	
	void Update () {
		ThrustForward();
	}
	
	IEnumerator destroyObj(){
		yield return new WaitForSeconds(destroyTimer);
		Instantiate(exp, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
	
	void doDamage(){
		Instantiate(exp, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		
		Ship other = col.gameObject.GetComponent<Ship>();
		
		// Laser shots count only between Player and Enemy; every other contact leaves a laser
		// untouched.
		if(gameObject.tag == "Laser"){
			if (shotBy == "Player" && col.gameObject.tag == "Enemy"){
				other.handleDamage(damage);
				BattleSounds.Instance.MakeExplosionSound();
				doDamage();
			}
			if (shotBy == "Enemy" && col.gameObject.tag == "Player"){
				other.handleDamage(damage);
				col.gameObject.GetComponent<PlayerControl>().shake = .3f;
				BattleSounds.Instance.MakeExplosionSound();
				doDamage();
			}
		}else if (gameObject.tag == "Knife") {
			if (shotBy == "Enemy" && col.gameObject.tag == "Player"){
				col.gameObject.GetComponent<PlayerControl>().shake = .3f;
				BattleSounds.Instance.MakeSmallExplosionSound();
				other.handleDamage(damage);
				doDamage();
			}else if(shotBy == "Player" && col.gameObject.tag == "Enemy"){
				BattleSounds.Instance.MakeSmallExplosionSound();
				other.handleDamage(damage);
				doDamage();
			}else if(shotBy == "Enemy" || shotBy == "EnemyFighter"){
				if(col.gameObject.tag == "AllyFighter" || col.gameObject.tag == "AllyDFighter" || col.gameObject.tag == "Player"){
					other.handleDamage(damage);
					doDamage();
				}
			}else if(shotBy == "AllyFighter" || shotBy == "AllyDFighter" || shotBy == "Player"){
				if(col.gameObject.tag == "Enemy" || col.gameObject.tag == "EnemyFighter") {
					other.handleDamage(damage);
					doDamage();
				}
			}
			
			// Opposing knives cancel each other: each knife's own trigger destroys it, so both go
			// when they meet.
			if(col.gameObject.tag == "Knife" && col.gameObject.GetComponent<Projectile>()){
				Projectile knife = col.gameObject.GetComponent<Projectile>();
				if(shotBy == "Player" || shotBy == "AllyDFighter" || shotBy == "AllyFighter" ){
					if (knife.shotBy == "Enemy" || knife.shotBy == "EnemyFighter"){
						doDamage();
					}
				}else if(shotBy == "Enemy" || shotBy == "EnemyFighter"){
					if (knife.shotBy == "Player" || knife.shotBy == "AllyFighter" || knife.shotBy == "AllyDFighter"){
						doDamage();
					}
				}
			}
			
			// A knife takes one health point from an asteroid, whoever shot it.
			if (col.gameObject.tag == "Asteroid" || col.gameObject.tag == "AsteroidSm"){
				col.gameObject.GetComponent<Asteroid>().health -= 1;
				doDamage();
			}
		}
		
		// Refreshes the player's display on any contact with the player, after the damage above
		// has been applied.
		if(col.gameObject.tag == "Player"){
			col.gameObject.GetComponent<PlayerControl>().updateGUI();
		}
	}
}

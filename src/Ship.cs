/*
 * Combat behaviour for ships: they fire lasers and missile volleys and launch fighters. Each
 * spawned Projectile is stamped with the ship's damage and with its tag as shotBy, so Projectile
 * can tell the sides apart. handleDamage takes hits on the shield first and then on the hull,
 * updates the enemy bars, and removes destroyed non-player ships.
 */
using UnityEngine;
using System.Collections;

public class Ship : Movable {
	
	
	public int hull;
	public int shield;
	public int laser_dmg;
	public int missile_dmg;
	public Rigidbody2D laser;
	public Rigidbody2D laserInstance;
	public Rigidbody2D missile;
	public Rigidbody2D missileInstance;
	public Rigidbody2D fighter;
	public Rigidbody2D fighterInstance;
	
	public void ShootLaser (){
		Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y);
		// The 180-degree spawn rotation is replaced by the ship's own rotation below, so the shot
		// leaves in the direction the ship faces.
		laserInstance = Instantiate(laser, bulletPosition, Quaternion.Euler(0,0,180))
			as Rigidbody2D;
		Projectile bullet = laserInstance.GetComponent<Projectile>();
			bullet.damage = laser_dmg;
			bullet.shotBy = gameObject.tag;
		laserInstance.transform.rotation = transform.rotation;
	}
	
	/// <summary>
	/// Must be started as a coroutine. Each missile waits 0.2 seconds, and missiles alternate top
	/// and bottom while closing in by 0.2 each time: for num 4 the y offsets are +0.6, -0.6, +0.4,
	/// -0.4.
	/// </summary>
	public IEnumerator ShootMissiles (int num, string target){
		float yPosTop = 0.6f;
		float yPosBot = -0.6f;
		bool top = true;
		for (int i =0; i< num; i++){
			yield return new WaitForSeconds(0.2f);
			if (gameObject.tag == "Player" || gameObject.tag == "Enemy") BattleSounds.Instance.MainMissile();
			Vector3 bulletPosition;
			if(top){
				bulletPosition = new Vector3(transform.position.x, transform.position.y + yPosTop);
				yPosTop -= 0.2f;
			}else{
				bulletPosition = new Vector3(transform.position.x, transform.position.y + yPosBot);
				yPosBot += 0.2f;
			}
			top = !top;
			missileInstance = Instantiate(missile, bulletPosition, Quaternion.Euler(0,0,180))
				as Rigidbody2D;
			Projectile bullet = missileInstance.GetComponent<Projectile>();
				bullet.damage = missile_dmg;
				bullet.shotBy = gameObject.tag;
				missileInstance.GetComponent<Missile>().target = target;
			missileInstance.transform.rotation = transform.rotation;
		}
	}
	
	public void DeployFighters (int num, int f_shield, int f_hull, int f_speed, int missileDmg, int laserDmg, string target, string patrolTarget){
		if (transform && transform.gameObject){
			for (int i =0; i< num; i++){
				// One offset is added to both x and y, so fighters appear on a diagonal through
				// the ship, at most one unit off on each axis.
				float offset = Random.Range(-1f, 1f);
				Vector3 fighterPosition = new Vector3(transform.position.x + offset, transform.position.y + offset);
				fighterInstance = Instantiate(fighter, fighterPosition, Quaternion.Euler(0,0,180))
					as Rigidbody2D;
				Fighter figh = fighterInstance.GetComponent<Fighter>();
					figh.shield = f_shield;
					figh.hull = f_hull;
					figh.speed = f_speed;
					figh.missile_dmg = missileDmg;
					figh.laser_dmg = laserDmg;
					// Fighters aimed at enemies while patrolling the player become AllyDFighter;
					// all others keep the prefab's tag.
					if(target == "Enemy" && patrolTarget == "Player") figh.gameObject.tag = "AllyDFighter";
					figh.target = target;
					figh.patrolTarget = patrolTarget;
					fighterInstance.transform.rotation = transform.rotation;
			}
		}
	}
	
	public void handleDamage(int damage){
		if (gameObject.tag == "Player" && gameObject.GetComponent<PlayerControl>().invincible){
			return;
		}else if (damage > shield){
			damage -= shield;
			shield = 0;
			
			hull -= damage;
		}else if (shield > 0){
			shield -= damage;
		}else{
			hull -= damage;
		}
		// The player is never destroyed here; Enemy ships first run the death effects and the
		// player's win check.
		if (gameObject.tag != "Player"){
		if (gameObject.tag == "Enemy"){
			GameObject.Find("EnemyHull").GetComponent<GUIText>().text = IntToGUI(hull);
			GameObject.Find("EnemyShield").GetComponent<GUIText>().text = IntToGUI(shield);
			if (hull <= 0){
				VisualEffects.Instance.DeathEffect(gameObject.transform.position);
				VisualEffects.Instance.SparkEffect(gameObject.transform.position);
				BattleSounds.Instance.ShipDestroyed();
				GameObject.Find("Player").GetComponent<PlayerControl>().CheckWinCondition();
				Destroy(gameObject);
			}
		}
		if(hull <= 0){
			Destroy(gameObject);
		}
		}
	}
	
	/// <summary>
	/// Builds a bar of one 'l' per point, so 3 becomes "lll", and zero or a negative value gives an
	/// empty string.
	/// </summary>
	string IntToGUI(int num){
		string str = string.Empty;
		for(int i = 0; i < num; i++){
			str += "l";
		}
		return str;
	}
	
	public void BoostSpeed(int power){
		if(rigidbody2D) rigidbody2D.AddForce((transform.right*speed)*power*10);
	}
	
	public void Repair(int repair){
		hull += repair;
		gameObject.GetComponent<PlayerControl>().updateGUI();
	}
	
}

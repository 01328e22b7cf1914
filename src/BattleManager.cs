/*
 * Sets up a battle when the scene starts: it takes the current level's difficulty and ship name
 * from the CombatStateManager object when one exists, picks a background, puts the player at a
 * random height on one edge and spawns enemies on the other edge. SpawnPlayer must run before
 * SpawnEnemies because SpawnEnemy reads playerLeft to choose the enemy side. Enemy stats are
 * scaled from the player's PlayerControl values, so the player's upgrades raise them too.
 */
using UnityEngine;

public class BattleManager : MonoBehaviour {
	
	private CombatStateManager combatState;
	public GameObject crf;
	public GameObject ngc;
	public GameObject pirate;
	public GameObject aug;
	/// <summary>
	/// Without a CombatStateManager object in the scene, lvl, diff and ship keep their inspector
	/// values.
	/// </summary>
	public int lvl;
	public int diff;
	public string ship;
	private bool playerLeft;
	
	// Use this for initialization
	void Start () {
		if(GameObject.Find("CombatStateManager")){
			combatState = GameObject.Find("CombatStateManager").GetComponent<CombatStateManager>();
			lvl = combatState.currentLevel;
			diff = combatState.difficulties[lvl];
			ship = combatState.ships[lvl];
		}
		ChooseBattleBack();
		SpawnPlayer();
		SpawnEnemies();
	}
	
	void ChooseBattleBack(){
		// The upper bound is excluded, so rand is 0, 1 or 2; 1 and 2 load battleback1 and
		// battleback2, and 0 loads battleback4.
		int rand = Random.Range(0,3);
		if(rand == 1){ GameObject.Find("background").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/Backgrounds/battleback1");
		}else if(rand == 2){ GameObject.Find("background").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/Backgrounds/battleback2");
		}else{GameObject.Find("background").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/Backgrounds/battleback4");}
	}
	
	void SpawnPlayer(){
		
		// Yields -2 to 1, because the upper bound is excluded.
		int rand = Random.Range(-2,2);
		float leftX = -16f;
		float rightX = 17f;
		float yPos = Random.Range(-9f,9f);
		Transform player = GameObject.Find("Player").transform;
		
		//Using rand <= 0, we make the player have 75% chance to spawn on the left side.
		if (rand <= 0){
			player.position = new Vector2(leftX ,yPos);
			player.rotation = Quaternion.Euler(new Vector3(0,0,0));
			playerLeft = true;
		}else{
			player.position = new Vector2(rightX, yPos);
			playerLeft = false;
		}
		
	}
	
	void SpawnEnemies(){
		int rand = Random.Range(0,4);
		// Each tier maps to (stat multiplier, count) for the level's ship: 1→(1,1), 2→(2,1),
		// 3→(1,2), 4→(2,2), 5→(3,2), 6→(4,2), 7 and up→(5,2). A ship name outside the four
		// strings, or a diff below 1, spawns nothing here.
		if(diff == 1){
			if (ship == "crf") SpawnEnemy(crf , 1, 1);
			if (ship == "ngc") SpawnEnemy(ngc , 1, 1);
			if (ship == "pirate") SpawnEnemy(pirate , 1, 1);
			if (ship == "aug") SpawnEnemy(aug , 1, 1);
		}else if(diff == 2){
			if (ship == "crf") SpawnEnemy(crf , 2, 1);
			if (ship == "ngc") SpawnEnemy(ngc , 2, 1);
			if (ship == "pirate") SpawnEnemy(pirate , 2, 1);
			if (ship == "aug") SpawnEnemy(aug , 2, 1);
		}else if(diff == 3){
			if (ship == "crf") SpawnEnemy(crf , 1, 2);
			if (ship == "ngc") SpawnEnemy(ngc , 1, 2);
			if (ship == "pirate") SpawnEnemy(pirate , 1, 2);
			if (ship == "aug") SpawnEnemy(aug , 1, 2);
		}else if(diff == 4){
			if (ship == "crf") SpawnEnemy(crf , 2, 2);
			if (ship == "ngc") SpawnEnemy(ngc , 2, 2);
			if (ship == "pirate") SpawnEnemy(pirate , 2, 2);
			if (ship == "aug") SpawnEnemy(aug , 2, 2);
		}else if(diff == 5){
			if (ship == "crf") SpawnEnemy(crf , 3, 2);
			if (ship == "ngc") SpawnEnemy(ngc , 3, 2);
			if (ship == "pirate") SpawnEnemy(pirate , 3, 2);
			if (ship == "aug") SpawnEnemy(aug , 3, 2);
		}else if(diff == 6){
			if (ship == "crf") SpawnEnemy(crf , 4, 2);
			if (ship == "ngc") SpawnEnemy(ngc , 4, 2);
			if (ship == "pirate") SpawnEnemy(pirate , 4, 2);
			if (ship == "aug") SpawnEnemy(aug , 4, 2);
		}else if(diff >= 7){
			if (ship == "crf") SpawnEnemy(crf , 5, 2);
			if (ship == "ngc") SpawnEnemy(ngc , 5, 2);
			if (ship == "pirate") SpawnEnemy(pirate , 5, 2);
			if (ship == "aug") SpawnEnemy(aug , 5, 2);
		}
		
		// From tier 5 up, one extra enemy of the type picked by rand (0 to 3 for crf, ngc, pirate,
		// aug) joins with multiplier 3.
		if(diff >= 5){
			if (rand == 0) SpawnEnemy(crf , 3, 1);
			if (rand == 1) SpawnEnemy(ngc , 3, 1);
			if (rand == 2) SpawnEnemy(pirate , 3, 1);
			if (rand == 3) SpawnEnemy(aug , 3, 1);
		}
		
	}
	
	void SpawnEnemy(GameObject enemy, int difficulty, int amount){
		for	(int i = 0; i < amount; i++){
			float xPos;
			if (playerLeft){
				xPos = 17f;
			}else{
				xPos = -16f;
			}
			float yPos = Random.Range(-9f,9f);
			GameObject enemyObj =  Instantiate (enemy, new Vector3(xPos,yPos,0), Quaternion.identity)
				as GameObject;
			LoadPrefs(enemyObj, difficulty);
		}
	}
	
	void LoadPrefs(GameObject enemyObj, int difficulty){
		Enemy e = enemyObj.GetComponent<Enemy>();
		PlayerControl p = GameObject.Find("Player").GetComponent<PlayerControl>();
		// Main stats are divided by 1 up to tier 3 and by 1.4 above. Example: player hull 10,
		// multiplier 3, tier 5 gives ceil(30 / 1.4) = ceil(21.43) = 22.
		float diffCalc = 1.4f;
		if(diff <= 3) diffCalc = 1f;
			
		e.speed = p.speed / 1.2f;
		e.hull = Mathf.CeilToInt(p.hull * difficulty / diffCalc);
		e.shield = Mathf.CeilToInt(p.shield * difficulty / diffCalc);
		e.laser_dmg = Mathf.CeilToInt(p.laser_dmg * difficulty / diffCalc);
		e.missile_dmg = Mathf.CeilToInt(p.missile_dmg * difficulty / diffCalc);
		// Enemy fighters get 80% of the player's fighter shield and hull, rounded up, so 5 becomes
		// 4.
		e.f_shield = Mathf.CeilToInt(p.fighter_shield - (p.fighter_shield * 0.2f));
		e.f_hull = Mathf.CeilToInt(p.fighter_hull - (p.fighter_hull * 0.2f));
		e.f_speed = p.fighter_speed;
		e.f_laser_dmg = p.fighter_laser_dmg;
		e.f_missile_dmg = p.fighter_missile_dmg;
		// With 10 player missiles this gives ceil(10 / 2) = 5 up to tier 3 and ceil(10 / 2.8) = 4
		// above.
		e.f_missiles = Mathf.CeilToInt(p.main_missiles / (diffCalc * 2));
		e.missiles = p.main_missiles;
		e.maxFightersAllowed = p.main_offensive_fighters_total + p.main_defensive_fighters_total + 3;		
	}
}

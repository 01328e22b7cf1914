/*
 * Drives the player's ship. Awake loads stats from PlayerPrefs, writing defaults for missing keys.
 * Start stores the maximums and cooldown lengths and finds the effect sprites and HP bars. Update
 * runs timers, fades, shield regeneration, camera shake and the death check in a fixed order
 * before reading touch input. The public Action_ methods start each ability and restart its
 * cooldown from the matching temp_ value. A tap only sets a point to turn toward briefly, while
 * FixedUpdate thrusts forward every physics step. Both loss and win show a screen object and set
 * timeScale to 0.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : Ship {
    public GameObject gameOver;

	public GameObject gameWin;
	public GameObject touchEffect;

	private SpriteRenderer boosterEffect;
	/// <summary>
	/// Colours are stored at full alpha so an ability can restore an effect at once and the fade
	/// methods can rebuild it with a lower alpha.
	/// </summary>
	private Color boosterColor;

	private SpriteRenderer igniteEffect;
	private Color igniteColor;
	private Animator igniteAnim;

	private SpriteRenderer armorEffect;
	private Color armorColor;
	private Animator armorAnim;

    public Animator anim;


	bool stopShake;
	/// <summary>
	/// Seconds of shake left. cameraShake lowers it by deltaTime times decreaseFactor, so 0.5 with
	/// a factor of 1 lasts half a second.
	/// </summary>
	public float shake;
	public float shakeAmount = 0.1f;
	public float decreaseFactor = 1f;
	
	/// <summary>
	/// While true, touches do not become move targets; GUICooldown clears it once GUIcooldown
	/// reaches 0.
	/// </summary>
	public bool GUITouched;
	public bool invincible;

	private PlayerHPGUI hullGUI;
	private PlayerHPGUI shieldGUI;
	
	public GameObject cams; // the object with the camera component, needed to change size when necessary
	public Camera camSize;
	

	/// <summary>
	/// Seconds left to keep turning toward rotateTarget after a tap.
	/// </summary>
	private float  rotateTime;
	private float rotateSpeed = 14f;
	public float GUIcooldown;
	public float rechargeInterval;
	/// <summary>
	/// Full recharge period, copied from rechargeInterval in Start; the live field then counts down
	/// from it.
	/// </summary>
	private float temp_rechargeInterval;

	/// <summary>
	/// Set in Start after Awake has loaded hull and shield, so these limits hold the loaded values.
	/// </summary>
	int max_hull;
	int max_shield;

	// All ability cooldowns: (When the value is 0, their corresponding ability is ready to be used). 
	// All of these are in seconds.

	public float interval_fire; 
	public float interval_defensiveSquad;
	public float interval_offensiveSquad;
	public float interval_boost;
	public float interval_missile;
	public float interval_repair;


	/// <summary>
	/// Full cooldown lengths, copied from the inspector values in Start before the live fields are
	/// set to zero. Each Action_ method restarts its cooldown from these.
	/// </summary>
	public float temp_interval_fire;
	public float temp_interval_defensiveSquad;
	public float temp_interval_offensiveSquad;
	public float temp_interval_boost; 
	public float temp_interval_missile;
	public float temp_interval_repair;

	// Stats each ability uses when activated:
	// All these stats are loaded from player prefs

	//Stat modifier ability variables
	int main_boost;					//Player ability modifier: Boost --> Increases player speed by a certain amount
	
	//Projectile modifier ability variables
	public int main_missiles;		//Player ability modifier: Missile --> Fires missiles 
	public int main_defensive_fighters_total;	//Player ability modifier: Fighter --> Deploys fighters to protect primary ship
	public int main_offensive_fighters_total;
	//Health modifier ability variables
	int main_repair;				//Player ability modifier: Repair --> Repairs hull by a certain amount
	/// <summary>
	/// Seconds of invincibility left. Start and Action_Armor set it from the repair level, so level
	/// 5 gives 5 seconds.
	/// </summary>
	public float main_shieldTime;

	//Fighter variables after being deployed
	public int fighter_laser_dmg;
	public int fighter_missile_dmg;
	public int fighter_shield;
	public int fighter_hull;
	public int fighter_speed;

    /// <summary>
    /// Stops the death sequence from starting again on later frames while hull stays at or below
    /// zero.
    /// </summary>
    private bool gameOverFlag;
    private Vector3 rotateTarget;

	/// <summary>
	/// Loading in Awake puts the stats in place before any Start runs, including this class's
	/// Start, which reads hull and shield.
	/// </summary>
	void Awake(){
		LoadPlayerPrefs ();
	}
	
	// Use this for initialization
	void Start () {

		temp_interval_fire = interval_fire;
		temp_interval_defensiveSquad = interval_defensiveSquad;
		temp_interval_offensiveSquad = interval_offensiveSquad;
		temp_interval_boost = interval_boost;
		temp_interval_missile = interval_missile;
		temp_interval_repair = interval_repair;
		temp_rechargeInterval = rechargeInterval;

		max_hull = hull;
		max_shield = shield;

		main_shieldTime = main_repair;

		//Once the player has loaded into battle, ability cooldowns are initialized to 0
		//(Immediately ready to use on load in)
		interval_fire = 0;
		interval_defensiveSquad = 0;
		interval_offensiveSquad = 0;
		interval_boost = 0;
		interval_missile = 0;
		interval_repair = 0;

		camSize = cams.GetComponent<Camera>();
		
		hullGUI = GameObject.Find("PlayerHull").GetComponent<PlayerHPGUI>();
		shieldGUI = GameObject.Find("PlayerShield").GetComponent<PlayerHPGUI>();

		boosterEffect = transform.Find("Booster").GetComponent<SpriteRenderer>();
		boosterColor = boosterEffect.color;
		// Effects start hidden at alpha 0 and appear at full alpha when their abilities fire.
		boosterEffect.color = new Color(boosterColor.r, boosterColor.g, boosterColor.b, 0);

		igniteEffect = transform.Find ("Ignite").GetComponent<SpriteRenderer>();
		igniteAnim = transform.Find("Ignite").GetComponent<Animator>();
		igniteAnim.speed = 3.0f;
		igniteColor = igniteEffect.color;
		igniteEffect.color = new Color(igniteColor.r, igniteColor.g, igniteColor.b, 0);

        armorEffect = transform.Find("Armor").GetComponent<SpriteRenderer>();
        armorAnim = transform.Find("Armor").GetComponent<Animator>();
        armorAnim.speed = 2.0f;
        armorColor = armorEffect.color;
        armorEffect.color = new Color(armorColor.r, armorColor.g, armorColor.b, 0);

		gameOver.SetActive(false);
		gameWin.SetActive(false);
		
		// Fills the HP bars once at the start; later updates go through updateGUI.
		hullGUI.UpdateStat(hull);
		shieldGUI.UpdateStat(shield);

        
		
		
	}

	void Update(){
		BoosterFade();
		IgniteFade();
		ArmorFade();
		RotateCooldown();
		GUICooldown();
		AbilityCooldown();
		ShieldRecharge();
		cameraShake();
        GameOverSequence();

		// RotateCooldown has already reduced rotateTime this frame, so turning stops on the frame
		// the 0.3 seconds run out.
		if(rotateTime > 0){
			RotateToPoint(rotateTarget, rotateSpeed);
		} 

		GetClickControl();

		ClearPrefs();
		Victory ();

        

	}

	//For development/testing purposes
	void ClearPrefs(){
		// Deleting every saved key makes LoadPlayerPrefs write the defaults again and reset the
		// stats. max_hull and max_shield keep their old values, and credits are set to 1000
		// afterwards.
		if(Input.GetKeyDown(KeyCode.X)){
			PlayerPrefs.DeleteAll(); 
			LoadPlayerPrefs();
			PlayerPrefs.SetInt("credits",1000);


		}
	}

	//For development/testing purposes
	void Victory(){
		
		if(Input.GetKeyDown(KeyCode.V)){

			gameWin.SetActive(true);
			Time.timeScale = 0;
		}
		
	}

	void ClickMoveAction(Vector3 position){
		rotateTarget = position;
		rotateTime = 0.3f;
		// Casting to Vector2 sets z to 0. The prefab itself is moved and then cloned at that spot.
		touchEffect.transform.position = (Vector2)position;
		Instantiate(touchEffect);
	}



	private void GetClickControl(){
		
		// Only single-finger input counts, and only in the touch's Began phase. Touches are
		// ignored while GUITouched is set or while an IMGUI control holds hotControl.
		if (Input.touches.Length == 1)
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position); 
			if (GUITouched == false && GUIUtility.hotControl == 0 && (Input.GetTouch(0).phase == TouchPhase.Began))
			{   
				ClickMoveAction(wp);
			}
		}
	}

	void FixedUpdate () {
		ThrustForward();
	}

	private void BoosterFade(){
		// Alpha falls by one per second, so a full booster glow fades in one second. The >= 0 test
		// stops the fade once alpha drops below zero.
		if(boosterEffect.color.a >= 0){
			boosterEffect.color = new Color(boosterColor.r, boosterColor.g, boosterColor.b, boosterEffect.color.a - (Time.deltaTime));
		}
	}

	private void IgniteFade(){
		if(igniteEffect.color.a >= 0){
			// Dividing by 5 makes the ignite glow take five seconds to fade from full.
			igniteEffect.color = new Color(igniteColor.r, igniteColor.g, igniteColor.b, igniteEffect.color.a - ((Time.deltaTime/5)));
		}
	}

	private void ArmorFade(){
		if(invincible){
            
            main_shieldTime -= Time.deltaTime;

			// When time runs out, the shield animation plays from its end at negative speed, so it
			// runs backwards, and invincibility ends.
			if(main_shieldTime <= 0){
				armorAnim.speed = -2;
				armorAnim.Play("shield",-1,1);
				invincible = false;
			}
		}
	}

	private void RotateCooldown(){
		if (rotateTime <= 0){
						rotateTarget = Vector3.one;
				}
				else{
						rotateTime -= Time.deltaTime;
				}
	}
	
	private void GUICooldown(){
		
		if(GUIcooldown <= 0) {GUITouched = false;}
		else {GUIcooldown -= Time.deltaTime;}
	}

	private void AbilityCooldown(){

		// Each timer counts down only while positive and may stop slightly below 0; 0 or less
		// means ready.
		if(interval_boost > 0) interval_boost -= Time.deltaTime;
		if(interval_defensiveSquad > 0) interval_defensiveSquad -= Time.deltaTime;
		if(interval_fire > 0) interval_fire -= Time.deltaTime;
		if(interval_missile > 0) interval_missile -= Time.deltaTime;
		if(interval_offensiveSquad > 0) interval_offensiveSquad -= Time.deltaTime;
		if(interval_repair > 0) interval_repair -= Time.deltaTime;
	}
	
	private void ShieldRecharge(){
		
		// Each period adds 2% of max_shield, rounded down and capped at max_shield; with a maximum
		// of 90 the step is 1. Below a maximum of 50 the step rounds to 0. The period restarts
		// whether or not any shield was added.
		if(rechargeInterval <= 0){
			if(shield < max_shield){
				shield += Mathf.FloorToInt(max_shield * 0.02f);
				if(shield > max_shield) shield = max_shield;
				updateGUI();
			}
			rechargeInterval = temp_rechargeInterval;
		}
		else {rechargeInterval -= Time.deltaTime;}
	}

    private void GameOverSequence(){
        if (hull <= 0 && (gameOverFlag == false))
        {
            gameOverFlag = true;
            StartCoroutine("GameOver");
        }

    }

    IEnumerator GameOver(){
        BattleSounds.Instance.ShipDestroyed();
        VisualEffects.Instance.DeathEffect(transform.position);
        VisualEffects.Instance.SparkEffect(transform.position);
        // Alpha 0 hides the ship at once while the death effects play. The one-second wait uses
        // scaled time, which is still running at this point.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
        yield return new WaitForSeconds(1);
        gameOver.SetActive(true);
        Destroy(gameObject);
        Time.timeScale = 0;
    }

	public void CheckWinCondition(){
		StartCoroutine("EndGame");
	}

	/// <summary>
	/// After two seconds of scaled time, shows the win screen only if no object tagged "Enemy"
	/// remains. Each call to CheckWinCondition starts its own check.
	/// </summary>
	IEnumerator EndGame() {
		yield return new WaitForSeconds(2);
		if(GameObject.FindGameObjectsWithTag("Enemy").Length < 1){
			gameWin.SetActive(true);
			Time.timeScale = 0;
		}
	}

	private void cameraShake () {
		// Each frame adds the same random offset to the camera's x and y, up to shakeAmount either
		// way, and sets its orthographic size to 5.
		if (shake > 0) {
			camSize.orthographicSize = 5;
			float offsetX = Random.Range (-1f, 1f) * shakeAmount;
			Vector3 newCameraPosition = new Vector3 (cams.transform.position.x + offsetX, cams.transform.position.y + offsetX, -10f);
			cams.transform.position = newCameraPosition;
			shake -= Time.deltaTime * decreaseFactor;
				} else if (shake <= 0 && stopShake) {
						shake = 0;
						camSize.orthographicSize = 5;
						stopShake = false;
				}
	}

	public void Action_DefaultFire(){
		BattleSounds.Instance.MainLaserCharge();
		// The charge sound plays now, and DefaultFire fires the laser half a second later; the
		// cooldown restarts right away.
		StartCoroutine("DefaultFire");
		igniteEffect.color = igniteColor;
		igniteAnim.Play("pulser",-1,0);
		interval_fire = temp_interval_fire;
	}

	public void Action_Armor(){

		// Uses the same interval_repair as Action_Repair, so using either one restarts the
		// cooldown for both.
		BattleSounds.Instance.MainRepair();
		armorEffect.color = armorColor;
		armorAnim.speed = 2;
		armorAnim.Play("shield",-1,0);
		interval_repair = temp_interval_repair;
		main_shieldTime = main_repair;
		invincible = true;
	}

	IEnumerator DefaultFire(){
		yield return new WaitForSeconds(0.5f);
		igniteEffect.color = igniteColor;
		BattleSounds.Instance.MainLaser();
		ShootLaser();

		
	}

	public void Action_Repair(){

		// Repairs only when the full amount fits strictly under max_hull. With a maximum of 60,
		// hull 56 and level 5, the sum 61 is not under 60, so nothing happens and the cooldown is
		// not restarted.
		if(main_repair + hull < max_hull){
			Repair(main_repair);
			interval_repair = temp_interval_repair;
			BattleSounds.Instance.MainRepair();
		}
	}

	public void Action_DeployOffensiveSquad(){
		
		// Only the missing fighters are sent: with a total of 5 and 2 alive, 3 are deployed. The
		// cooldown restarts even when none are missing.
		GameObject[] AliveFighters = GameObject.FindGameObjectsWithTag("AllyFighter");
		
		if(AliveFighters.Length < main_offensive_fighters_total){
			BattleSounds.Instance.FighterDeploy();
			DeployFighters(main_offensive_fighters_total - AliveFighters.Length,
			               fighter_shield,fighter_hull,fighter_speed,fighter_missile_dmg,fighter_laser_dmg,
			               "Enemy","Enemy");
		}
		
		interval_offensiveSquad = temp_interval_offensiveSquad;
	}

	public void Action_DeployDefensiveSquad(){
		
		// Counts a different tag from the offensive squad, so the two limits are separate; the two
		// calls differ only in their last string argument.
		GameObject[] AliveFighters = GameObject.FindGameObjectsWithTag("AllyDFighter");
		
		if(AliveFighters.Length < main_defensive_fighters_total){
			BattleSounds.Instance.FighterDeploy();
			DeployFighters(main_defensive_fighters_total - AliveFighters.Length,
			               fighter_shield,fighter_hull,fighter_speed,fighter_missile_dmg,fighter_laser_dmg,
			               "Enemy","Player");
		}

		interval_defensiveSquad = temp_interval_defensiveSquad;
	}

	public void Action_Missiles(){
			StartCoroutine(ShootMissiles(main_missiles,"Enemy"));
			interval_missile = temp_interval_missile;
	}

	public void Action_Boost(){
		BattleSounds.Instance.MainBoost();
		BoostSpeed(main_boost);
		boosterEffect.color = boosterColor;
		interval_boost = temp_interval_boost;
	}

	//Intialization of all player combat stats
	void LoadPlayerPrefs(){

		//Ability Levels
		if (!PlayerPrefs.HasKey ("combat_boost")) {
			// Missing keys get defaults, then every value is read back, so saved upgrades take the
			// place of these numbers.
			PlayerPrefs.SetInt("combat_boost",5);
		}
		if (!PlayerPrefs.HasKey ("combat_missiles")) {
			PlayerPrefs.SetInt("combat_missiles",5);
		} 
		if (!PlayerPrefs.HasKey ("combat_defensive_fighters")) {
			PlayerPrefs.SetInt("combat_defensive_fighters",5);
		}
		if (!PlayerPrefs.HasKey ("combat_fighters")) {
			PlayerPrefs.SetInt("combat_fighters",5);
		}
		if (!PlayerPrefs.HasKey ("combat_repair")) {
			PlayerPrefs.SetInt("combat_repair",5);
		}

		//Damage Stats
		if (!PlayerPrefs.HasKey ("combat_laser_dmg")) {
			PlayerPrefs.SetInt("combat_laser_dmg",2);
		}
		if (!PlayerPrefs.HasKey ("combat_missile_dmg")) {
			PlayerPrefs.SetInt("combat_missile_dmg",4);
		}

		//Defense Stats
		if (!PlayerPrefs.HasKey ("combat_shield")) {
			PlayerPrefs.SetInt("combat_shield",3);
		}
		if (!PlayerPrefs.HasKey ("combat_hull")) {
			PlayerPrefs.SetInt("combat_hull",2);
		}

		//Speed Stats
		if (!PlayerPrefs.HasKey ("combat_speed")) {
			PlayerPrefs.SetInt("combat_speed",4);
		}

		//Fighter Stats
		if (!PlayerPrefs.HasKey ("f_combat_shield")) {
			PlayerPrefs.SetInt("f_combat_shield",4);
		}
		if (!PlayerPrefs.HasKey ("f_combat_hull")) {
			PlayerPrefs.SetInt("f_combat_hull",4);
		}
		if (!PlayerPrefs.HasKey ("f_combat_speed")) {
			PlayerPrefs.SetInt("f_combat_speed",7);
		}
		if (!PlayerPrefs.HasKey ("f_combat_laser_dmg")) {
			PlayerPrefs.SetInt("f_combat_laser_dmg",1);
		}
		if (!PlayerPrefs.HasKey ("f_combat_missile_dmg")) {
			PlayerPrefs.SetInt("f_combat_missile_dmg",1);
		}

		//Retrieving Ability Levels
		main_boost = PlayerPrefs.GetInt ("combat_boost");
		main_missiles  = PlayerPrefs.GetInt ("combat_missiles");
		main_defensive_fighters_total = PlayerPrefs.GetInt ("combat_defensive_fighters");
		main_offensive_fighters_total = PlayerPrefs.GetInt ("combat_fighters");

		//Retrieving Player Damage Stats
		missile_dmg = PlayerPrefs.GetInt ("combat_missile_dmg") * 2;


		//Retrieving Player Speed Stats
		speed = PlayerPrefs.GetInt ("combat_speed") * 2/5f;
		
		//Retrieving Player Repair Stats
		main_repair = PlayerPrefs.GetInt ("combat_repair");

		//Retrieving Player Defense Stats (Hull and Shield)
		laser_dmg = PlayerPrefs.GetInt ("combat_laser_dmg")*10;
		// Stored levels are scaled into stats. With the defaults, shield is 3×30 = 90, hull is
		// 2×30 = 60, laser damage is 20, missile damage is 8 and speed is 4×2/5 = 1.6.
		shield = PlayerPrefs.GetInt ("combat_shield")*30;
		hull = PlayerPrefs.GetInt ("combat_hull")*30;

		//Retrieving Player Fighter Stats
		fighter_shield = Mathf.CeilToInt (PlayerPrefs.GetInt ("f_combat_shield")*1.5f);
		fighter_hull = Mathf.CeilToInt (PlayerPrefs.GetInt ("f_combat_hull")*1.5f);
		fighter_speed = PlayerPrefs.GetInt ("f_combat_speed");
		fighter_laser_dmg = PlayerPrefs.GetInt ("f_combat_laser_dmg");
		fighter_missile_dmg = PlayerPrefs.GetInt ("f_combat_missile_dmg");
	}
	
	/// <summary>
	/// Sends the current hull and shield to the two HP bars; ShieldRecharge calls it after each
	/// regeneration step.
	/// </summary>
	public void updateGUI () {
		
		hullGUI.UpdateStat(hull);
		shieldGUI.UpdateStat(shield);
		
	}
}

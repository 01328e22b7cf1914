/*
 * The engine's part of the scenes: each scene's objects, built in code (the Unity scenes are engine
 * assets that don't exist here), registered with the engine stand-in in build order. The values that
 * a scene would hold are plain numbers, named once here.
 */
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code and hands the builders to Host. Host enables a scene's new
/// active objects only after its builder returns, so every field wired later in a builder is
/// already set when Awake and OnEnable run.
/// </summary>
public static class Scenes {

	// the player's ability cooldowns, in seconds, and the shield's recharge step
	const float FireInterval = 1.5f, MissileInterval = 6f, FightersInterval = 15f, DefensiveFightersInterval = 15f;
	const float BoostInterval = 5f, RepairInterval = 20f, RechargeInterval = 0.5f;
	// speeds (thrust), lifetimes in seconds and drag
	const float LaserSpeed = 10f, MissileSpeed = 5f, KnifeSpeed = 8f, FighterShootFrequency = 2f;
	const int LaserLifetime = 3, MissileLifetime = 5, KnifeLifetime = 2;
	const float ShipDrag = 0.5f, ShotDrag = 1f, FighterDrag = 2f;
	// collider radii
	const float PlayerRadius = 0.8f, EnemyRadius = 1.2f, FighterRadius = 0.3f, ShotRadius = 0.2f;
	const float AsteroidRadius = 0.8f, SmallAsteroidRadius = 0.4f;
	// every upgrade costs the same
	const int UpgradeCost = 500;

	/// <summary>
	/// The order here is the build order: Boot is index 0, Chapter 1 is 1, Battle is 2 and Upgrade
	/// is 3. Scenes are looked up by name in this list, so these names must match the names the
	/// game loads, such as BackButton's "Chapter 1".
	/// </summary>
	public static void Register() {
		Host.Register("Boot", Boot);
		Host.Register("Chapter 1", Chapter1);
		Host.Register("Battle", Battle);
		Host.Register("Upgrade", Upgrade);
	}

	/// <summary>
	/// Boot holds only the Initialize script, which decides what loads next.
	/// </summary>
	static void Boot() {
		Make("Initialize").AddComponent<Initialize>();
	}

	/// <summary>
	/// Builds the title menu, the chapter and battle pickers, the story reader and the story's
	/// battle menu. It then wires the scripts to one another and hides every panel except the menu
	/// and the reader's label.
	/// </summary>
	static void Chapter1() {
		MainCamera();
		MainSoundEffectsHelper sounds = Make("Sounds").AddComponent<MainSoundEffectsHelper>();
		sounds.beepSound = Clip("beep");
		sounds.p1music4Sound = Clip("p1music4");
		sounds.p2music1Sound = Clip("p2music1");
		Make("CombatStateManager").AddComponent<CombatStateManager>();
		Make("Buttons").AddComponent<MenuButtons>();
		GameObject background = Make("background");
		background.AddComponent<SpriteRenderer>();

		// the menu
		Transform menu = Make("Menu").transform;
		// The menu buttons stack down the left edge, 0.1 apart in viewport height, from Sequence
		// at 0.95 to Quit at 0.35.
		Button_Sequence sequence = Button("Sequence", 0.05f, 0.95f, "Book", menu).AddComponent<Button_Sequence>();
		GameObject seqNum = Label("SeqNum", 0.25f, 0.95f, "I", menu).gameObject;
		Button("New", 0.05f, 0.85f, "New", menu).AddComponent<Button_New>();
		GameObject continueBtn = Button("Continue", 0.05f, 0.75f, "Continue", menu);
		continueBtn.AddComponent<Button_Continue>();
		Button_Chapters chapters = Button("Chapters", 0.05f, 0.65f, "Chapters", menu).AddComponent<Button_Chapters>();
		GameObject chapterList = Make("ChapterList", menu);
		// Seven chapter buttons in one column, 0.12 apart. chapterReference runs from 0 to 6 while
		// the label counts from 1, so "Chapter 7" sits at y 0.85 - 6 × 0.12 = 0.13.
		for (int i = 0; i < 7; i++) {
			Button("Chapter" + (i + 1), 0.4f, 0.85f - i * 0.12f, "Chapter " + (i + 1), chapterList.transform)
				.AddComponent<Button_ChapterSelect>().chapterReference = i;
		}
		Menu_Combat_List battles = Button("Battles", 0.05f, 0.55f, "Battles", menu).AddComponent<Menu_Combat_List>();
		GameObject battleList = Make("BattleList", menu);
		// Thirteen battle buttons in two columns of seven: i / 7 picks the column and i % 7 the
		// row, so i = 8 lands at x 0.6, y 0.73. Their labels start empty.
		for (int i = 0; i < 13; i++) {
			Button("Battle" + (i + 1), 0.4f + (i / 7) * 0.2f, 0.85f - (i % 7) * 0.12f, "", battleList.transform)
				.AddComponent<Button_BattleSelect>().chapterReference = i;
		}
		Button("Dialogue", 0.05f, 0.45f, "", menu).AddComponent<Battle_Dialogue_OnOff>();
		Button("Quit", 0.05f, 0.35f, "Quit", menu).AddComponent<Button_Quit>();
		GameObject title = Label("Title", 0.6f, 0.1f, "Title", menu).gameObject;
		title.AddComponent<TitleFade>();

		// the reader, its buttons, the backlog and the story's battle menu
		Textarea reader = Label("Text", 0.1f, 0.4f, "", null).gameObject.AddComponent<Textarea>();
		GameObject reading = Make("Reader");
		Button("Backlog", 0.75f, 0.1f, "Backlog", reading.transform).AddComponent<Button_Backlog>();
		Button("ToMenu", 0.88f, 0.1f, "Menu", reading.transform).AddComponent<Button_ToMenu>();
		GameObject backlog = Label("BacklogText", 0.1f, 0.9f, "", null).gameObject;
		GameObject battleMenu = Make("StoryBattleMenu");
		GUIText battleName = Label("BattleName", 0.4f, 0.8f, "", battleMenu.transform);
		GUIText difficulty = Label("Difficulty", 0.4f, 0.72f, "", battleMenu.transform);
		GameObject image = Make("BattleImage", battleMenu.transform);
		image.transform.position = new Vector3(0.4f, 0.35f, 0);
		GUITexture battleImage = image.AddComponent<GUITexture>();
		battleImage.pixelInset = new Rect(0, 0, 256, 144);
		// The battle button's textValue and GUIValue first point at its own label and texture.
		// They are then repointed at the difficulty label, the battle-name label and the battle
		// image, so this button alone carries the battle's description.
		Menu_Battle_Btn battle = BattleMenuButton("battle", 0.3f, reader, battleMenu.transform);
		battle.textValue = difficulty;
		battle.textValue2 = battleName;
		battle.GUIValue = battleImage;
		BattleMenuButton("upgrade", 0.45f, reader, battleMenu.transform);
		BattleMenuButton("skip", 0.6f, reader, battleMenu.transform);
		// A fourth Menu_Battle_Btn sits under the battle list and is marked as the menu's own
		// upgrade button; it still gets the story reader.
		BattleMenuButton("upgrade", 0.8f, reader, battleList.transform).isMenuBtn = true;

		// Wiring happens only after every object exists, because several scripts share the same
		// lists and panels: chapterList is held by Sequence, Chapters and Battles.
		sequence.seqNum = seqNum;
		sequence.continueBtn = continueBtn;
		sequence.background = background;
		sequence.chapters = chapterList;
		chapters.chapters = chapterList;
		chapters.battleList = battleList;
		battles.BattleList = battleList;
		battles.ChapterList = chapterList;
		battles.title = title;
		reader.SeqNum = seqNum;
		reader.menu = menu.gameObject;
		reader.readingButtons = reading;
		reader.battleMenu = battleMenu;
		reader.backlog = backlog;
		// These are deactivated after wiring. They stay in the scene, but updates, hit tests and
		// Find skip them until a script activates them again.
		chapterList.SetActive(false);
		battleList.SetActive(false);
		reading.SetActive(false);
		backlog.SetActive(false);
		battleMenu.SetActive(false);

		Make("Ads").AddComponent<cbAdObject>();
	}

	/// <summary>
	/// The prefabs come first because the player, the fighters and the managers hold references to
	/// them. Host keeps prefabs out of the scene and only clones them.
	/// </summary>
	static void Battle() {
		GameObject cams = MainCamera();
		GameObject background = Make("background");
		background.AddComponent<SpriteRenderer>();

		// prefabs: the shots, the fighters and the effects
		Transform explosion = Effect("explosion", 1f);
		Transform spark = Effect("spark", 0.5f);
		// The missile is the only homing shot: it gets a Missile component in place of Projectile
		// and shares the Knife tag with the knife.
		Rigidbody2D laser = Shot("laser", "Laser", LaserSpeed, LaserLifetime, explosion, false);
		Rigidbody2D missile = Shot("missile", "Knife", MissileSpeed, MissileLifetime, explosion, true);
		Rigidbody2D knife = Shot("knife", "Knife", KnifeSpeed, KnifeLifetime, explosion, false);
		// Both fighter prefabs use the knife as their laser and share the same missile; only their
		// tags differ.
		Rigidbody2D allyFighter = Fighter("AllyFighter", knife, missile);
		Rigidbody2D enemyFighter = Fighter("EnemyFighter", knife, missile);
		GameObject touchEffect = Host.Prefab("TouchEffect");
		touchEffect.AddComponent<SpriteRenderer>();
		touchEffect.AddComponent<TouchEffect>();

		GameObject player = Make("Player");
		player.tag = "Player";
		// heading left, for the right side; BattleManager turns it on the left
		player.transform.rotation = Quaternion.Euler(0, 0, 180);
		player.AddComponent<SpriteRenderer>();
		Body(player, ShipDrag, PlayerRadius);
		// Three child effects, each with a sprite and an animator, move with the ship.
		foreach (string effect in new[] { "Booster", "Ignite", "Armor" }) {
			GameObject e = Make(effect, player.transform);
			e.AddComponent<SpriteRenderer>();
			e.AddComponent<Animator>();
		}
		// Four empty children at local x 1 to 4, named as targets for enemy missiles.
		for (int i = 1; i <= 4; i++) {
			Make("EnemyMissileTarget" + i, player.transform).transform.localPosition = new Vector3(i, 0, 0);
		}
		PlayerControl control = player.AddComponent<PlayerControl>();
		cams.AddComponent<CameraFollow>().target = player.transform;

		// Only the player's hull and shield labels get PlayerHPGUI; the enemy labels get no script
		// here.
		Label("PlayerHull", 0.02f, 0.97f, "", null).gameObject.AddComponent<PlayerHPGUI>();
		Label("PlayerShield", 0.02f, 0.93f, "", null).gameObject.AddComponent<PlayerHPGUI>();
		Label("EnemyHull", 0.6f, 0.97f, "", null);
		Label("EnemyShield", 0.6f, 0.93f, "", null);

		BattleManager manager = Make("BattleManager").AddComponent<BattleManager>();
		// All four motherships share the same laser, missile and enemy fighter prefabs; only their
		// names differ.
		manager.crf = Mothership("crf", laser, missile, enemyFighter);
		manager.ngc = Mothership("ngc", laser, missile, enemyFighter);
		manager.pirate = Mothership("pirate", laser, missile, enemyFighter);
		manager.aug = Mothership("aug", laser, missile, enemyFighter);

		VisualEffects visualEffects = Make("VisualEffects").AddComponent<VisualEffects>();
		visualEffects.explosion = explosion.gameObject;
		visualEffects.spark = spark.gameObject;
		BattleSounds sounds = Make("BattleSounds").AddComponent<BattleSounds>();
		sounds.main_laser = Clip("main_laser");
		sounds.main_laser_charge = Clip("main_laser_charge");
		sounds.main_missile = Clip("main_missile");
		sounds.main_boost = Clip("main_boost");
		sounds.main_repair = Clip("main_repair");
		sounds.fighter_laser = Clip("fighter_laser");
		sounds.fighter_missile = Clip("fighter_missile");
		sounds.fighter_deploy = Clip("fighter_deploy");
		sounds.blast = Clip("blast");
		sounds.blast2 = Clip("blast2");
		sounds.explosion = Clip("explosion");
		sounds.hitSound = Clip("hit");
		sounds.asteroid = Clip("asteroid");
		sounds.shipDestroyed = Clip("shipDestroyed");
		Make("BattleMenu").AddComponent<BattleMenu>();

		// the ability buttons along the bottom, each with its cooldown bar above it
		string[] abilities = { "Shoot", "Missile", "Fighters", "DefensiveFighters", "Boost", "Repair" };
		// Six buttons 0.16 apart, so i = 5 puts Repair at x 0.82, each with its cooldown label
		// 0.04 above it. Each script is found by name in the assembly named Game, for example
		// Button_Missile, and is then reached as a BattleGUIManager to receive its cooldown label.
		for (int i = 0; i < abilities.Length; i++) {
			GameObject button = Button(abilities[i], 0.02f + i * 0.16f, 0.12f, abilities[i], null);
			GUIText cooldown = Label(abilities[i] + "Cooldown", 0.02f + i * 0.16f, 0.16f, "", null);
			button.AddComponent(System.Type.GetType("Button_" + abilities[i] + ", Game"));
			button.GetComponent<BattleGUIManager>().cooldown = cooldown;
		}

		// The game-over and win panels use plain labels for their choices, with no GUITexture.
		// They start hidden, and PlayerControl receives both.
		GameObject gameOver = Make("gameOver");
		Label("Retry", 0.45f, 0.55f, "Retry", gameOver.transform).gameObject.AddComponent<battleRetry>();
		Label("Quit", 0.45f, 0.45f, "Quit", gameOver.transform).gameObject.AddComponent<battleQuit>();
		gameOver.SetActive(false);
		GameObject gameWin = Make("gameWin");
		Label("Continue", 0.45f, 0.5f, "Continue", gameWin.transform).gameObject.AddComponent<battleCont>();
		gameWin.SetActive(false);

		control.gameOver = gameOver;
		control.gameWin = gameWin;
		control.touchEffect = touchEffect;
		control.cams = cams;
		control.laser = laser;
		control.missile = missile;
		control.fighter = allyFighter;
		// PlayerControl's cooldowns and the shield's recharge step come from the constants at the
		// top of the class.
		control.interval_fire = FireInterval;
		control.interval_missile = MissileInterval;
		control.interval_offensiveSquad = FightersInterval;
		control.interval_defensiveSquad = DefensiveFightersInterval;
		control.interval_boost = BoostInterval;
		control.interval_repair = RepairInterval;
		control.rechargeInterval = RechargeInterval;

		// The small asteroid prefab is built first so the large one can hold it. The small one
		// holds no smaller asteroid, and neither has drag.
		Rigidbody2D small = Asteroid("AsteroidSm", SmallAsteroidRadius, explosion, null);
		Make("AsteroidSpawn").AddComponent<AsteroidSpawn>().asteroid = Asteroid("Asteroid", AsteroidRadius, explosion, small);
	}

	/// <summary>
	/// The upgrade shop shows a credits label and one row per upgrade, plus a Back button.
	/// </summary>
	static void Upgrade() {
		MainCamera();
		Label("Credits", 0.4f, 0.97f, "", null);
		UpgradeSoundHelper sounds = Make("UpgradeSoundHelper").AddComponent<UpgradeSoundHelper>();
		sounds.purchase = Clip("purchase");
		sounds.error = Clip("error");
		sounds.beep = Clip("beep");
		Make("UpgradeBtnManager").AddComponent<UpgradeBtnManager>();

		string[,] upgrades = {
			{ "combat_laser_dmg", "Laser damage" }, { "combat_missile_dmg", "Missile damage" },
			{ "combat_shield", "Shield" }, { "combat_hull", "Hull" }, { "combat_speed", "Speed" },
			{ "combat_boost", "Boost" }, { "combat_missiles", "Missiles" }, { "combat_fighters", "Fighters" },
			{ "combat_defensive_fighters", "Defenders" }, { "combat_repair", "Repair" },
			{ "f_combat_shield", "Fighter shield" }, { "f_combat_hull", "Fighter hull" },
			{ "f_combat_speed", "Fighter speed" }, { "f_combat_laser_dmg", "Fighter laser" },
			{ "f_combat_missile_dmg", "Fighter missile" } };
		// Rows 0 to 7 fill the left column at x 0.02, and the rest start again at the top of the
		// right column at x 0.52. For example, i = 10 gives y 0.88 - 2 × 0.11 = 0.66, and row 7
		// ends at 0.11.
		for (int i = 0; i < upgrades.GetLength(0); i++) {
			float x = i < 8 ? 0.02f : 0.52f;
			float y = 0.88f - (i % 8) * 0.11f;
			UpgradeButton button = Make(upgrades[i, 0], null, x, y).AddComponent<UpgradeButton>();
			// The row's texture is 300 pixels wide, wider than the 180 of other buttons. Its label
			// and its stat bar, placed 0.25 to the right, are separate objects.
			button.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, -50, 300, 50);
			button.upgradeType = upgrades[i, 0];
			button.cost = UpgradeCost;
			button.position = i < 8 ? "left" : "right";
			button.textValue = Label(upgrades[i, 0] + "_label", x, y, upgrades[i, 1], null);
			// The label's UpgradeButtonText gets the button as its template, linking the label
			// back to its upgrade.
			button.textValue.gameObject.AddComponent<UpgradeButtonText>().template = button;
			button.statbar = Label(upgrades[i, 0] + "_bar", x + 0.25f, y, "", null);
		}

		GameObject back = Button("Back", 0.85f, 0.1f, "Back", null);
		back.AddComponent<BackButton>().loadLevel = "Chapter 1";
	}

	/// <summary>
	/// Positions are in viewport units for GUI objects and world units for everything else; the
	/// parent is set after the position.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (parent != null) g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// At size 24, GUIText's hit rectangle is 24 pixels high per line and 14.4 pixels wide per
	/// character, so "Continue" spans 8 × 14.4 = 115.2 pixels.
	/// </summary>
	static GUIText Label(string name, float x, float y, string text, Transform parent) {
		GUIText label = Make(name, parent, x, y).AddComponent<GUIText>();
		label.text = text;
		label.fontSize = 24;
		return label;
	}

	// a label on a textured button, placed in viewport units
	static GameObject Button(string name, float x, float y, string text, Transform parent) {
		// The texture's inset starts 50 pixels below the point and is 180 wide, covering the label
		// text that hangs below the same point.
		GameObject button = Label(name, x, y, text, parent).gameObject;
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, -50, 180, 50);
		return button;
	}

	/// <summary>
	/// The type string serves as the object's name, its label and the button's type field, and
	/// every battle-menu button sits at y 0.2.
	/// </summary>
	static Menu_Battle_Btn BattleMenuButton(string type, float x, Textarea reader, Transform parent) {
		GameObject button = Button(type, x, 0.2f, type, parent);
		Menu_Battle_Btn menuButton = button.AddComponent<Menu_Battle_Btn>();
		menuButton.type = type;
		menuButton.reader = reader;
		menuButton.textValue = button.guiText;
		menuButton.GUIValue = button.guiTexture;
		return menuButton;
	}

	/// <summary>
	/// The camera sits at z -10, is tagged so that Camera.main finds it, and carries the GUILayer
	/// used for GUI hit tests.
	/// </summary>
	static GameObject MainCamera() {
		GameObject camera = Make("Main Camera", null, 0, 0);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
		return camera;
	}

	/// <summary>
	/// A clip here carries only a name, which AudioSource prints when the clip is played.
	/// </summary>
	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Each body gets a circle collider. On every 0.02-second step, Host multiplies its velocity by
	/// 1 / (1 + drag × 0.02), so ShipDrag 0.5 keeps 1/1.01 of the speed per step.
	/// </summary>
	static Rigidbody2D Body(GameObject g, float drag, float radius) {
		Rigidbody2D body = g.AddComponent<Rigidbody2D>();
		body.drag = drag;
		g.AddComponent<Collider2D>().radius = radius;
		return body;
	}

	static Transform Effect(string name, float lifetime) {
		GameObject effect = Host.Prefab(name);
		effect.AddComponent<SpriteRenderer>();
		effect.AddComponent<explosion>().destroyTimer = lifetime;
		return effect.transform;
	}

	static Rigidbody2D Shot(string name, string tag, float speed, int lifetime, Transform exp, bool homing) {
		GameObject shot = Host.Prefab(name);
		shot.tag = tag;
		Rigidbody2D body = Body(shot, ShotDrag, ShotRadius);
		// Shots are triggers, so a hit sends OnTriggerEnter2D to both objects instead of
		// OnCollisionEnter2D.
		shot.GetComponent<Collider2D>().isTrigger = true;
		Projectile projectile = homing ? shot.AddComponent<Missile>() : shot.AddComponent<Projectile>();
		projectile.speed = speed;
		projectile.destroyTimer = lifetime;
		projectile.exp = exp;
		return body;
	}

	static Rigidbody2D Fighter(string tag, Rigidbody2D laser, Rigidbody2D missile) {
		// The prefab's name and its tag are the same string.
		GameObject fighter = Host.Prefab(tag);
		fighter.tag = tag;
		Rigidbody2D body = Body(fighter, FighterDrag, FighterRadius);
		Fighter ship = fighter.AddComponent<Fighter>();
		ship.laser = laser;
		ship.missile = missile;
		ship.shootFrequency = FighterShootFrequency;
		return body;
	}

	static GameObject Mothership(string name, Rigidbody2D laser, Rigidbody2D missile, Rigidbody2D fighter) {
		GameObject ship = Host.Prefab(name);
		// Every mothership is tagged Enemy and gets an EnemyIgnite child with its own sprite and
		// animator.
		ship.tag = "Enemy";
		ship.AddComponent<SpriteRenderer>();
		Body(ship, ShipDrag, EnemyRadius);
		GameObject ignite = Make("EnemyIgnite", ship.transform);
		ignite.AddComponent<SpriteRenderer>();
		ignite.AddComponent<Animator>();
		Enemy enemy = ship.AddComponent<Enemy>();
		enemy.laser = laser;
		enemy.missile = missile;
		enemy.fighter = fighter;
		return ship;
	}

	static Rigidbody2D Asteroid(string tag, float radius, Transform exp, Rigidbody2D small) {
		// The prefab's name and its tag are the same string, and the body is given zero drag.
		GameObject rock = Host.Prefab(tag);
		rock.tag = tag;
		rock.AddComponent<SpriteRenderer>();
		Rigidbody2D body = Body(rock, 0, radius);
		Asteroid asteroid = rock.AddComponent<Asteroid>();
		asteroid.exp = exp;
		asteroid.small = small;
		return body;
	}
}

/*
 * Drives battles through Host and World and checks the results in the scene and in PlayerPrefs.
 * Each test calls World.Start, then opens a battle in one of two ways: from the battle list at a
 * chosen difficulty, or through chapter 1 of the story. It then clicks, taps, presses keys or runs
 * game time. The static properties look the player, the first enemy and the CombatStateManager up
 * again on each use, so after a retry they find the new objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests {

	static PlayerControl Player { get { return World.Get<PlayerControl>("Player"); } }
	static Enemy FirstEnemy { get { return GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy>(); } }
	static CombatStateManager State { get { return World.Get<CombatStateManager>("CombatStateManager"); } }

	// a battle from the list, at the given difficulty
	static void FromList(int battle, int difficulty) {
		World.Start();
		// The difficulties array counts from zero, so battle 1 uses element 0; it is set before
		// the clicks that open the battle.
		State.difficulties[battle - 1] = difficulty;
		World.Click("Battles");
		World.Click("Battle" + battle);
	}

	// the first battle, reached in the story at book 1, line 226
	static void FromStory() {
		World.Start();
		World.Click("Chapters");
		World.Click("Chapter1");
		for (int i = 0; i < 5; i++) Host.Key(KeyCode.Return);
		World.Click("battle");
	}

	/// <summary>
	/// FindGameObjectsWithTag skips objects that are not active in the hierarchy, so only live
	/// objects are counted.
	/// </summary>
	static int Count(string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	[Theory]
	[InlineData(1, 1, 60, 90)]
	[InlineData(5, 3, 129, 193)]
	public void EnemiesFollowTheDifficultyOnTheOtherSide(int difficulty, int enemies, int hull, int shield) {
		FromList(1, difficulty);
		Assert.Contains(World.Get<SpriteRenderer>("background").sprite.name, new[] { "battleback1", "battleback2", "battleback4" });
		float playerX = Player.transform.position.x;
		// For example, a player at x = -15 needs every enemy beyond x = 13.3 to make the product
		// below -200, i.e. on the far side.
		Assert.True(System.Math.Abs(playerX) > 14);
		Assert.Equal(enemies, Count("Enemy"));
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy")) {
			Enemy enemy = e.GetComponent<Enemy>();
			Assert.True(e.transform.position.x * playerX < -200);
			Assert.Equal(hull, enemy.hull);
			Assert.Equal(shield, enemy.shield);
			Assert.Equal(Player.speed / 1.2f, enemy.speed);
		}
	}

	[Fact]
	public void ATapOnTheFieldTurnsTheShipAndTheCameraFollows() {
		FromList(1, 1);
		// The target is read before the tap, so it is the world point under screen (640, 600); the
		// ship's right vector is its heading, compared with the unit direction to the target.
		Vector3 target = Camera.main.ScreenToWorldPoint(new Vector3(640, 600));
		Host.Tap(640, 600);
		Assert.NotNull(GameObject.Find("TouchEffect(Clone)"));
		Vector3 toTarget = target - Player.transform.position;
		float before = Vector3.Distance(Player.transform.right, toTarget / toTarget.magnitude);
		Host.Run(0.3f);
		Assert.True(Vector3.Distance(Player.transform.right, toTarget / toTarget.magnitude) < before);
		Host.Run(2f);
		// Precision 0 rounds both values to whole units, so the camera's x must follow the
		// player's x, clamped to ±10.25, only to the nearest unit.
		Assert.Equal(Mathf.Clamp(Player.transform.position.x, -10.25f, 10.25f), Camera.main.transform.position.x, 0);
	}

	[Fact]
	public void EachAbilityActsWhenReadyThenShowsItsCooldown() {
		FromList(1, 1);
		Host.Click("Shoot");
		Host.Frame();
		Assert.NotEmpty(World.Text("ShootCooldown"));
		Host.Run(0.6f);
		Assert.Equal(1, Count("Laser"));
		World.Tap("Missile");
		Host.Run(1.2f);
		Assert.Equal(Player.main_missiles, Count("Knife"));
		World.Click("Fighters");
		World.Click("DefensiveFighters");
		Assert.Equal(5, Count("AllyFighter"));
		Assert.Equal(5, Count("AllyDFighter"));
		float speed = Player.rigidbody2D.velocity.magnitude;
		Host.Click("Boost");
		Host.Frame();
		Assert.True(Player.rigidbody2D.velocity.magnitude > speed + 1);
		Host.Click("Repair");
		Assert.True(Player.invincible);
		foreach (string ability in new[] { "Missile", "Fighters", "DefensiveFighters", "Boost", "Repair" })
			Assert.NotEmpty(World.Text(ability + "Cooldown"));
	}

	[Fact]
	public void AnAbilityOnCooldownDoesNothing() {
		FromList(1, 1);
		Host.Click("Shoot");
		Host.Run(0.2f);
		// The second click comes 0.2 s after the first, inside the cooldown, so one Laser is all
		// that may exist.
		Host.Click("Shoot");
		Host.Run(1f);
		Assert.Equal(1, Count("Laser"));
		Assert.True(Player.interval_fire < Player.temp_interval_fire - 1);
	}

	[Fact]
	public void DamageTakesTheShieldBeforeTheHull() {
		FromList(1, 1);
		Enemy enemy = FirstEnemy;
		enemy.handleDamage(30);
		// Shield 90 takes all 30, leaving 60 with the hull untouched; then 70 empties the shield's
		// 60 and the other 10 leave the hull at 50.
		Assert.Equal(new[] { 60, 60 }, new[] { enemy.shield, enemy.hull });
		enemy.handleDamage(70);
		Assert.Equal(new[] { 0, 50 }, new[] { enemy.shield, enemy.hull });
		// The bars draw one 'l' per point, so 50 hull gives 50 marks and an empty shield gives an
		// empty string.
		Assert.Equal(new string('l', 50), World.Text("EnemyHull"));
		Assert.Equal("", World.Text("EnemyShield"));
	}

	[Fact]
	public void AShotHitsTheEnemyInFront() {
		FromList(1, 1);
		Enemy enemy = FirstEnemy;
		enemy.speed = 0;
		// Speed 0 keeps the enemy 3 units straight ahead, in the line of fire.
		enemy.transform.position = Player.transform.position + Player.transform.right * 3;
		World.Click("Shoot");
		Host.Run(1f);
		Assert.Equal(90 - Player.laser_dmg, enemy.shield);
		Assert.Equal(0, Count("Laser"));
		// an enemy shot on the player shows at once in the shield's bar
		Projectile shot = ((Rigidbody2D)Object.Instantiate(Player.laser, Player.transform.position, Quaternion.identity)).GetComponent<Projectile>();
		shot.shotBy = "Enemy";
		shot.damage = 10;
		Host.Run(0.05f);
		// 80 marks are the shield after the shot's 10 damage, shown within 0.05 s.
		Assert.Equal(new string('l', 80), World.Text("PlayerShield"));
	}

	[Fact]
	public void EnemiesFightByThemselvesAndTheShieldRecharges() {
		FromList(1, 1);
		Player.shield = 50;
		Host.Run(1f);
		Assert.True(Player.shield > 50);
		Host.Run(20f);
		Assert.True(Count("EnemyFighter") > 0);
		Assert.True(Player.shield < 90);
	}

	[Fact]
	public void AsteroidsBreakApartAndHurtTheShip() {
		FromList(1, 1);
		GameObject.FindGameObjectWithTag("Asteroid").GetComponent<Asteroid>().health = 0;
		Host.Frame();
		Assert.Equal(0, Count("Asteroid"));
		// Breaking one Asteroid leaves three AsteroidSm pieces; moving one onto the ship uses it
		// up and lowers the shield to between 80 and 85.
		Assert.Equal(3, Count("AsteroidSm"));
		GameObject.FindGameObjectWithTag("AsteroidSm").transform.position = Player.transform.position;
		Host.Run(0.1f);
		Assert.Equal(2, Count("AsteroidSm"));
		Assert.InRange(Player.shield, 80, 85);
	}

	[Fact]
	public void WinningPaysRaisesTheDifficultyAndReadsOn() {
		FromStory();
		FirstEnemy.handleDamage(1000);
		Host.Run(2.5f);
		// A time scale of 0 means the game is paused behind the win screen.
		Assert.Equal(0, Time.timeScale);
		World.Click("Continue");
		Assert.Equal("Chapter 1", Host.SceneName());
		Assert.Equal(1500, PlayerPrefs.GetInt("credits"));
		Assert.Equal(2, State.difficulties[0]);
		Assert.StartsWith("2;", PlayerPrefs.GetString("combat_difficulties"));
		Assert.Contains("interstitial asked for at Default", World.Output.ToString());
		Assert.Equal(227, World.Get<Textarea>("Text").currentLine);
	}

	[Fact]
	public void TheDifficultyStopsAtEight() {
		FromList(1, 8);
		// V wins at once, which shows Continue and pauses the game.
		Host.Key(KeyCode.V);
		World.Click("Continue");
		// Difficulty 8 is not raised further, while the reward is 5000 credits.
		Assert.Equal(8, State.difficulties[0]);
		Assert.Equal(5000, PlayerPrefs.GetInt("credits"));
	}

	[Fact]
	public void LosingOffersRetryAndQuitPastTheBattlesEnd() {
		FromStory();
		Player.hull = 0;
		Host.Run(1.5f);
		Assert.Null(GameObject.Find("Player"));
		World.Click("Retry");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(60, Player.hull);
		Player.hull = 0;
		Host.Run(1.5f);
		World.Click("Quit");
		Assert.Equal("Chapter 1", Host.SceneName());
		Assert.Equal(228, World.Get<Textarea>("Text").currentLine);
	}

	[Fact]
	public void QuittingABattleFromTheListShowsTheMenu() {
		FromList(2, 1);
		Player.hull = 0;
		Host.Run(1.5f);
		World.Click("Quit");
		Assert.NotNull(GameObject.Find("New"));
		Assert.Equal(0, PlayerPrefs.GetInt("lineNumber"));
	}

	[Fact]
	public void TestKeysResetTheDataAndWin() {
		FromList(1, 1);
		PlayerPrefs.SetInt("combat_hull", 9);
		// X resets the saved data: credits go to 1000 and combat_hull to 2, and the difficulties
		// key is removed.
		Host.Key(KeyCode.X);
		Assert.Equal(1000, PlayerPrefs.GetInt("credits"));
		Assert.Equal(2, PlayerPrefs.GetInt("combat_hull"));
		Assert.False(PlayerPrefs.HasKey("combat_difficulties"));
		Host.Key(KeyCode.V);
		Assert.NotNull(GameObject.Find("Continue"));
		Assert.Equal(0, Time.timeScale);
		World.Click("Continue");
		Assert.NotNull(GameObject.Find("New"));
		// Debug.LogError writes lines starting with "error:" to the console, so none may have been
		// captured.
		Assert.DoesNotContain("error:", World.Output.ToString());
	}
}

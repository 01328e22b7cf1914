/*
 * Runs the whole program from boot through World to check the upgrade shop. The tests cover
 * spending credits, the level limit, a bought level carrying into the next battle, where Back
 * leads depending on how the shop was entered, the seeded battle data, and the interstitial
 * counter. Sounds and ad requests are checked by counting exact lines in the console text that
 * World captures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests {

	const string Interstitial = "interstitial asked for at Default";

	// Chapter 1 from the chapter list, on to its first battle line (book 1 line 226), then its upgrade.
	static void ShopFromStory() {
		// This waits 0.3 s, less than World.Click's half second, before the chapter list is used.
		Host.Click("Chapters");
		Host.Run(0.3f);
		World.Click("Chapter1");
		// Five Returns read from the chapter title to the battle line.
		for (int i = 0; i < 5; i++) Host.Key(KeyCode.Return);
		World.Click("upgrade");
	}

	static void ShopFromList() {
		World.Click("Battles");
		World.Click("upgrade");
	}

	static void BattleFromList(string battle) {
		World.Click("Battles");
		World.Click(battle);
	}

	static void WinBattleFromList(string battle) {
		BattleFromList(battle);
		// The V key followed by Continue is how these tests finish a battle as won.
		Host.Key(KeyCode.V);
		World.Click("Continue");
	}

	static int Count(string line) {
		// TrimEnd drops a trailing carriage return or spaces, so only whole lines that match
		// exactly are counted.
		return World.Output.ToString().Split('\n').Count(l => l.TrimEnd() == line);
	}

	static string Bar(int level) {
		// The bar has 3 dashes per level on top of 6: level 0 gives 6, level 2 gives 12 and level
		// 11 gives 39.
		return new string('-', 3 * (level + 2));
	}

	[Fact]
	public void BuyingSpendsCreditsUntilTooFewAreLeft() {
		World.Start();
		ShopFromStory();
		Host.Run(2f);
		Assert.Equal("Upgrade", Host.SceneName());
		Assert.Equal("1,000c", World.Text("Credits"));
		Assert.Equal(Bar(0), World.Text("combat_hull_bar"));
		string label = World.Text("combat_hull_label");

		// A tap and a click each buy one level. Two buys take 1,000c to 0c, so a level costs 500c
		// here.
		World.Tap("combat_hull");
		Host.Click("combat_hull");
		Host.Run(2f);
		Assert.Equal(2, Count("sound purchase"));
		Assert.Equal("0c", World.Text("Credits"));
		Assert.Equal(2, PlayerPrefs.GetInt("combat_hull"));
		Assert.Equal(Bar(2), World.Text("combat_hull_bar"));

		// With 0c left, the third buy only plays the error sound. Level, credits and label all
		// stay the same.
		World.Tap("combat_hull");
		Host.Run(2f);
		Assert.Equal(1, Count("sound error"));
		Assert.Equal(2, Count("sound purchase"));
		Assert.Equal("0c", World.Text("Credits"));
		Assert.Equal(0, PlayerPrefs.GetInt("credits"));
		Assert.Equal(2, PlayerPrefs.GetInt("combat_hull"));
		Assert.Equal(label, World.Text("combat_hull_label"));
	}

	[Fact]
	public void APurchaseStopsAtTheLimitAndShowsMax() {
		World.Start();
		// Winning Battle5 leaves 2,500c.
		WinBattleFromList("Battle5");
		ShopFromList();
		Host.Run(2f);
		Assert.Equal("2,500c", World.Text("Credits"));
		Assert.Equal("500c      Fighter speed", World.Text("f_combat_speed_label"));

		// Four buys at 500c reach level 11, so the level started at 7. The label shows "max" only
		// after the fourth buy.
		for (int i = 0; i < 3; i++) Host.Click("f_combat_speed");
		Assert.Equal("500c      Fighter speed", World.Text("f_combat_speed_label"));
		Host.Click("f_combat_speed");
		Assert.Equal("max      Fighter speed", World.Text("f_combat_speed_label"));
		Assert.Equal(11, PlayerPrefs.GetInt("f_combat_speed"));

		// 500c is still left, so the limit, not the money, refuses this fifth buy.
		Host.Click("f_combat_speed");
		Host.Run(2f);
		Assert.Equal(4, Count("sound purchase"));
		Assert.Equal(1, Count("sound error"));
		Assert.Equal(11, PlayerPrefs.GetInt("f_combat_speed"));
		Assert.Equal("500c", World.Text("Credits"));
		Assert.Equal(Bar(11), World.Text("f_combat_speed_bar"));
		Assert.Equal("max      Fighter speed", World.Text("f_combat_speed_label"));
	}

	[Fact]
	public void ABoughtLevelChangesTheNextBattle() {
		World.Start();
		BattleFromList("Battle1");
		// The hull bar is 60 long before the purchase. One combat_hull level raises both the hull
		// and the bar to 90.
		Assert.Equal(60, World.Text("PlayerHull").Length);
		Host.Key(KeyCode.V);
		World.Click("Continue");
		ShopFromList();
		Host.Click("combat_hull");
		World.Click("Back");

		BattleFromList("Battle1");
		Assert.Equal("Battle", Host.SceneName());
		Assert.Equal(90, World.Get<PlayerControl>("Player").hull);
		Assert.Equal(90, World.Text("PlayerHull").Length);
	}

	[Fact]
	public void BackReturnsToTheBattleMenuOrToTheMenuByFromMenu() {
		World.Start();
		ShopFromStory();
		World.Click("Back");
		Assert.Equal("Chapter 1", Host.SceneName());
		Assert.NotNull(GameObject.Find("StoryBattleMenu"));
		Assert.NotNull(GameObject.Find("battle"));
		Assert.NotNull(GameObject.Find("upgrade"));
		Assert.Equal("Training", World.Text("BattleName"));
		Assert.Equal(226, PlayerPrefs.GetInt("lineNumber"));
		Assert.Null(GameObject.Find("New"));

		// A shop entered from the battle list returns to the main menu instead.
		World.Click("ToMenu");
		ShopFromList();
		Assert.Equal("Upgrade", Host.SceneName());
		World.Click("Back");
		Assert.Equal("Chapter 1", Host.SceneName());
		Assert.NotNull(GameObject.Find("New"));
		Assert.Null(GameObject.Find("StoryBattleMenu"));
		Assert.Null(GameObject.Find("Reader"));
	}

	[Fact]
	public void SeedsTheThirteenBattles() {
		World.Start();
		CombatStateManager state = World.Get<CombatStateManager>("CombatStateManager");
		Assert.Equal(13, state.levels.Length);
		Assert.Equal("Training", state.levels[0]);
		Assert.Equal("Chara", state.levels[12]);
		// Difficulties run 1 to 3, and the list shows each battle as its name, two spaces and its
		// difficulty in parentheses.
		Assert.Equal(new[] { 1, 1, 1, 2, 3, 3, 3, 3, 3, 3, 3, 3, 3 }, state.difficulties);
		Assert.Equal(13, state.ships.Length);
		Assert.Equal("crf", state.ships[0]);
		World.Click("Battles");
		Assert.Equal("Alamak  ( 2 )", World.Text("Battle4"));
		Assert.Equal("Chara  ( 3 )", World.Text("Battle13"));
	}

	[Fact]
	public void OneCombatStateManagerKeepsARaisedDifficulty() {
		World.Start();
		CombatStateManager first = World.Get<CombatStateManager>("CombatStateManager");
		WinBattleFromList("Battle4");
		Assert.Equal("Chapter 1", Host.SceneName());
		// Only the instance seen at boot survives the scene changes, so the data lives in one
		// object.
		Object[] copies = Object.FindObjectsOfType(typeof(CombatStateManager));
		Assert.Single(copies);
		Assert.Same(first, copies[0]);
		// Winning Battle4 (index 3) raises its difficulty from 2 to 3. Both arrays are saved
		// joined by ";".
		Assert.Equal(3, first.difficulties[3]);
		Assert.Equal("1;1;1;3;3;3;3;3;3;3;3;3;3", PlayerPrefs.GetString("combat_difficulties"));
		Assert.Equal(string.Join(";", first.levels), PlayerPrefs.GetString("combat_levels"));
		World.Click("Battles");
		Assert.Equal("Alamak  ( 3 )", World.Text("Battle4"));
	}

	[Fact]
	public void EveryPressPastAHundredShowsAnInterstitialAndStartsAgain() {
		World.Start();
		// The first interstitial comes on the 100th Return after start. adCount is then 0, and the
		// next one comes on the 101st Return after that.
		for (int i = 0; i < 99; i++) Host.Key(KeyCode.Return);
		Assert.Equal(0, Count(Interstitial));
		Host.Key(KeyCode.Return);
		Assert.Equal(1, Count(Interstitial));
		Assert.Equal(0, PlayerPrefs.GetInt("adCount"));

		for (int i = 0; i < 100; i++) Host.Key(KeyCode.Return);
		Assert.Equal(1, Count(Interstitial));
		Host.Key(KeyCode.Return);
		Assert.Equal(2, Count(Interstitial));
		Assert.Equal(0, PlayerPrefs.GetInt("adCount"));
	}
}

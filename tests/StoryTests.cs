/*
 * Walks the story side of the program: boot settings, the Sequence button that cycles books, New,
 * Continue, chapter buttons, the backlog, battle lines with their menu, the battle list, the
 * dialogue toggle and Quit. Each test starts fresh through World.Start and then drives clicks and
 * key presses. It checks the Textarea reader on the "Text" object, scene names and PlayerPrefs
 * values.
 */
using UnityEngine;
using Xunit;

public class StoryTests {

	/// <summary>
	/// The reader is looked up on every use, so it always reads the current "Text" object.
	/// </summary>
	static Textarea Reader { get { return World.Get<Textarea>("Text"); } }

	static void OpenChapter(int chapter) {
		World.Click("Chapters");
		World.Click("Chapter" + chapter);
	}

	[Fact]
	public void BootSetsSixtyFramesAndShowsTheMenu() {
		World.Start();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal("Chapter 1", Host.SceneName());
		Assert.Equal("I", World.Text("SeqNum"));
		Assert.NotNull(GameObject.Find("New"));
	}

	[Fact]
	public void SequenceCyclesTheBooks() {
		World.Start();
		World.Click("New");
		World.Click("ToMenu");
		string[] numbers = { "II", "III", "I" };
		string[] backgrounds = { "maintchara", "hall", "hall" };
		for (int i = 0; i < 3; i++) {
			World.Click("Sequence");
			Assert.Equal(numbers[i], World.Text("SeqNum"));
			Assert.Equal(backgrounds[i], World.Get<SpriteRenderer>("background").sprite.name);
			// Continue is lit only for the book being read
			Assert.Equal(i == 2 ? 0.5f : 0f, World.Get<GUITexture>("Continue").color.r);
		}
		// the button fades back in after each click
		Host.Run(1f);
		Assert.InRange(World.Get<GUITexture>("Sequence").color.a, 1f, 1.1f);
	}

	[Fact]
	public void NewClearsTheStoryAndReadsTheSelectedBookFromTheStart() {
		World.Start();
		PlayerPrefs.SetInt("lineNumber", 500);
		PlayerPrefs.SetInt("battleScore", 3);
		World.Click("Sequence");
		World.Click("New");
		Assert.Equal(2, PlayerPrefs.GetInt("currentBook"));
		Assert.Equal(0, PlayerPrefs.GetInt("battleScore"));
		Assert.Equal(0, Reader.currentLine);
		Assert.True(Reader.canRead);
		Assert.Null(GameObject.Find("New"));
		Assert.NotNull(GameObject.Find("Backlog"));
	}

	[Fact]
	public void ClicksAndReturnReadOnAndStoreThePlace() {
		World.Start();
		OpenChapter(1);
		Assert.Equal("Chapter 1", World.Text("Text"));
		// A click, Return and keypad Enter each advance one line. Chapter 1 opens at 221, so three
		// advances reach 224, which is stored at once.
		Host.Click("Text");
		Host.Key(KeyCode.Return);
		Host.Key(KeyCode.KeypadEnter);
		Assert.Equal(224, Reader.currentLine);
		Assert.Equal(224, PlayerPrefs.GetInt("lineNumber"));
	}

	[Fact]
	public void BacklogShowsEarlierLinesUntilPressedAgain() {
		World.Start();
		OpenChapter(1);
		Host.Key(KeyCode.Return);
		World.Click("Backlog");
		Assert.Contains("Chapter 1", World.Text("BacklogText"));
		// While the backlog is open, Return does not advance from 222. Once it is closed, Return
		// moves on to 223.
		Host.Key(KeyCode.Return);
		Assert.False(Reader.canRead);
		Assert.Equal(222, Reader.currentLine);
		World.Click("Backlog");
		Assert.Null(GameObject.Find("BacklogText"));
		Host.Key(KeyCode.Return);
		Assert.Equal(223, Reader.currentLine);
	}

	[Fact]
	public void ToMenuStoresThePlaceAndContinueResumesThere() {
		World.Start();
		OpenChapter(2);
		Host.Key(KeyCode.Return);
		World.Click("ToMenu");
		// Chapter 2 opens at 2014, so one Return gives 2015.
		Assert.Equal(2015, PlayerPrefs.GetInt("lineNumber"));
		Assert.NotNull(GameObject.Find("New"));
		Assert.Null(GameObject.Find("Backlog"));
		Assert.False(Reader.canRead);
		World.Click("Continue");
		Assert.Equal(2015, Reader.currentLine);
		Assert.True(Reader.canRead);
	}

	[Fact]
	public void ContinueDoesNothingWhenAnotherBookIsSelected() {
		World.Start();
		OpenChapter(2);
		World.Click("ToMenu");
		World.Click("Sequence");
		// Sequence selects a different book, so Continue leaves the menu up and reading off.
		World.Click("Continue");
		Assert.NotNull(GameObject.Find("New"));
		Assert.False(Reader.canRead);
	}

	[Fact]
	public void AChapterButtonReadsTheSelectedBookFromThatChapter() {
		World.Start();
		World.Click("Sequence");
		World.Click("Chapters");
		Assert.Null(GameObject.Find("SeqNum"));
		// Chapter 3 of book 2 opens at 1576. The chapter list hides the book number.
		World.Click("Chapter3");
		Assert.Equal(2, PlayerPrefs.GetInt("currentBook"));
		Assert.Equal(1576, Reader.currentLine);
		Assert.Equal("Chapter 3", World.Text("Text"));
	}

	[Fact]
	public void TheEndOfABookReturnsToTheMenu() {
		World.Start();
		World.Click("Sequence");
		World.Click("Sequence");
		OpenChapter(7);
		// The cap of 1200 presses keeps the loop finite. It stops as soon as the end of book III
		// turns reading off.
		for (int i = 0; i < 1200 && Reader.canRead; i++) Host.Key(KeyCode.Return);
		Assert.NotNull(GameObject.Find("New"));
		Assert.Null(GameObject.Find("Backlog"));
	}

	[Fact]
	public void ABattleLineShowsTheBattleMenu() {
		World.Start();
		OpenChapter(2);
		for (int i = 0; i < 5; i++) Host.Key(KeyCode.Return);
		Assert.Equal("Neptune", World.Text("BattleName"));
		Assert.Equal("difficulty: 1", World.Text("Difficulty"));
		// Neptune is at index 1 of the levels. The skip button is absent because that battle has
		// not been won yet.
		Assert.Equal(1, World.Get<CombatStateManager>("CombatStateManager").currentLevel);
		Assert.Null(GameObject.Find("skip"));
		// While the menu is up, Return does not read on from 2019.
		Host.Key(KeyCode.Return);
		Assert.Equal(2019, Reader.currentLine);
		World.Click("battle");
		Assert.Equal("Battle", Host.SceneName());
		Assert.Equal(1, PlayerPrefs.GetInt("CombatDialogue"));
	}

	[Fact]
	public void TheBattleMenusUpgradeOpensTheShop() {
		World.Start();
		OpenChapter(1);
		for (int i = 0; i < 5; i++) Host.Key(KeyCode.Return);
		World.Click("upgrade");
		Assert.Equal("Upgrade", Host.SceneName());
		// from_menu is 0 when the shop is entered from the story and 1 when it is entered from the
		// list.
		Assert.Equal(0, PlayerPrefs.GetInt("from_menu"));
	}

	[Fact]
	public void SkipIsShownOnceTheBattleWasWonAndReadsOn() {
		World.Start();
		World.Get<CombatStateManager>("CombatStateManager").difficulties[0] = 2;
		OpenChapter(1);
		for (int i = 0; i < 5; i++) Host.Key(KeyCode.Return);
		World.Click("skip");
		Assert.Null(GameObject.Find("battle"));
		Assert.True(Reader.canRead);
		Assert.Equal(227, Reader.currentLine);
	}

	[Fact]
	public void TheBattleListShowsDifficultiesAndStartsABattle() {
		World.Start();
		// Difficulty 8 is shown as "complete". Battle4 maps to currentLevel 3.
		World.Get<CombatStateManager>("CombatStateManager").difficulties[12] = 8;
		World.Click("Battles");
		Assert.Equal("Alamak  ( 2 )", World.Text("Battle4"));
		Assert.Equal("Chara  ( complete )", World.Text("Battle13"));
		World.Click("Battle4");
		Assert.Equal("Battle", Host.SceneName());
		Assert.Equal(3, World.Get<CombatStateManager>("CombatStateManager").currentLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("from_menu"));
	}

	[Fact]
	public void TheBattleListsUpgradeOpensTheShop() {
		World.Start();
		World.Click("Battles");
		World.Click("upgrade");
		Assert.Equal("Upgrade", Host.SceneName());
		Assert.Equal(1, PlayerPrefs.GetInt("from_menu"));
	}

	[Fact]
	public void DialogueTogglesAndKeepsItsSetting() {
		World.Start();
		Host.Click("Dialogue");
		Assert.Equal("Combat Dialogue: Off", World.Text("Dialogue"));
		// Reloading the scene keeps the Off setting. A second click stores 1 in CombatDialogue.
		Application.LoadLevel("Chapter 1");
		Host.Run(0.1f);
		Assert.Equal("Combat Dialogue: Off", World.Text("Dialogue"));
		Host.Click("Dialogue");
		Assert.Equal(1, PlayerPrefs.GetInt("CombatDialogue"));
	}

	[Fact]
	public void QuitEndsTheProgram() {
		World.Start();
		World.Click("Quit");
		Assert.True(Host.quit);
	}
}

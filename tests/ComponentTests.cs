/*
 * Tests single components in isolation. Each test builds a small scene inside a builder that is
 * registered as "Test" and loaded, advances frames or simulated seconds, and then checks component
 * state, object counts and the captured console text. Variables that a builder assigns are read
 * only after Load returns. A missing scene shows up as its error text in the capture, not as a
 * scene change.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests {

	/// <summary>
	/// xUnit makes a new instance for every test, so each test's capture starts empty.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Reset comes first so that no object or registration from an earlier test leaks in.
	/// Console.SetOut must come before the load so that errors raised while loading are captured
	/// too.
	/// </summary>
	void Load(Action build) {
		Host.Reset();
		Console.SetOut(output);
		Host.Register("Test", build);
		Host.Load("Test");
	}

	static GUIText Label(string name) {
		return new GameObject(name).AddComponent<GUIText>();
	}

	static T[] All<T>() where T : Component {
		// FindObjectsOfType returns a plain Object array, and Cast turns it into the typed array
		// that the counts use.
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	static string Missing(string scene) {
		// This is the exact text the captured output must match when a scene that is not in the
		// build settings is requested.
		return "error: Level '" + scene + "' (-1) couldn't be loaded because it has not been added to the build settings." + Environment.NewLine;
	}

	EnemySpawn Spawner(float endTime) {
		EnemySpawn spawner = null;
		Load(() => {
			spawner = new GameObject("Spawner").AddComponent<EnemySpawn>();
			// Spawned enemies are counted through their Rigidbody2D.
			spawner.Enemy = Host.Prefab("Enemy").AddComponent<Rigidbody2D>();
			spawner.endTime = endTime;
			for (int i = 1; i <= 7; i++) {
				GameObject point = new GameObject("Point" + i);
				point.transform.position = new Vector3(i, 0, 0);
				// Reflection fills the fields spawn1 to spawn7 in turn. Point i sits at x = i, so
				// an enemy's x tells which point it used.
				typeof(EnemySpawn).GetField("spawn" + i).SetValue(spawner, point.transform);
			}
		});
		return spawner;
	}

	[Theory]
	[InlineData(typeof(GameOverScript), 1f)]
	[InlineData(typeof(GameWinScript), 0f)]
	public void OverlaysPauseHideThePlayerAndAskForTheirScenes(Type overlay, float intensity) {
		SpriteRenderer[] sprites = null;
		Light light = null;
		Load(() => {
			GameObject player = new GameObject("Player");
			GameObject flame = new GameObject("Flame");
			flame.transform.parent = player.transform;
			sprites = new[] { player.AddComponent<SpriteRenderer>(), flame.AddComponent<SpriteRenderer>() };
			GameObject screen = new GameObject("Overlay");
			light = screen.AddComponent<Light>();
			screen.AddComponent(overlay);
		});
		// One frame is enough: the game is paused, the player's sprite and its child Flame sprite
		// are off, and the light is 1 for GameOver and 0 for GameWin.
		Host.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.All(sprites, s => Assert.False(s.enabled));
		Assert.Equal(intensity, light.intensity);
		// the middles of the upper and the lower button, at a third and two thirds from the top
		Host.Tap(640, 480);
		Host.Tap(640, 240);
		// Neither target scene is registered, so the scene stays "Test". The two errors, in order,
		// show that the upper tap asked for House and the lower tap asked for StartMenu.
		Assert.Equal("Test", Host.SceneName());
		Assert.Equal(Missing("House") + Missing("StartMenu"), output.ToString());
	}

	[Fact]
	public void EnemySpawnStartsAtThreeAndShortensItsTimerToJustUnderOne() {
		// The first frame spawns one enemy and cuts 1.1 down to 1. No new enemy appears by 0.95 s,
		// and one does by 1.05 s, when the timer drops to 0.9. The next spawn comes 0.9 s later
		// and leaves the timer at 0.9.
		EnemySpawn spawner = Spawner(1.1f);
		Host.Frame();
		Assert.Single(All<Rigidbody2D>());
		Assert.Equal(1f, spawner.endTime);
		Host.Run(0.95f);
		Assert.Single(All<Rigidbody2D>());
		Host.Run(0.1f);
		Assert.Equal(2, All<Rigidbody2D>().Length);
		Assert.Equal(0.9f, spawner.endTime, 4);
		Host.Run(0.9f);
		Assert.Equal(3, All<Rigidbody2D>().Length);
		Assert.Equal(0.9f, spawner.endTime, 4);
	}

	[Fact]
	public void EnemySpawnUsesAllSevenPoints() {
		Spawner(0.5f);
		// The seed is set after Load so that the choice of points repeats from run to run. Over 15
		// s every x from 1 to 7 must appear.
		UnityEngine.Random.seed = 1;
		Host.Run(15f);
		Assert.Equal(new float[] { 1, 2, 3, 4, 5, 6, 7 }, All<Rigidbody2D>().Select(e => e.transform.position.x).Distinct().OrderBy(x => x));
	}

	[Fact]
	public void EnemyHPGUIShowsOneMarkPerTwoShieldPoints() {
		Enemy enemy = null;
		GUIText marks = null;
		Load(() => {
			enemy = new GameObject("Enemy").AddComponent<Enemy>();
			// The Enemy is disabled so that only the test changes its shield. Seven points give
			// four marks (7 / 2 rounded up), and zero points give an empty text.
			enemy.enabled = false;
			enemy.shield = 7;
			marks = Label("Shield");
			marks.gameObject.AddComponent<EnemyHPGUI>().fontScale = 20;
		});
		Host.Frame();
		Assert.Equal("IIII", marks.text);
		Assert.Equal(64, marks.fontSize);
		Assert.Equal(Color.cyan, marks.color);
		enemy.shield = 0;
		Host.Frame();
		Assert.Equal("", marks.text);
	}

	[Fact]
	public void LabelsShowTheirCountsSizesAndFade() {
		GUIText count = null, sized = null, fading = null;
		GUICredits credits = null;
		Load(() => {
			PlayerPrefs.SetInt("enemies", 12);
			count = Label("Count");
			count.gameObject.AddComponent<enemyCount>();
			sized = Label("Sized");
			sized.gameObject.AddComponent<FontSize>().custom = 40;
			fading = Label("Fading");
			fading.gameObject.AddComponent<GUITextFadeIn>();
			credits = Label("Credits").gameObject.AddComponent<GUICredits>();
		});
		// The alpha is read before any frame, so the fade starts from 0.
		Assert.Equal(0f, fading.color.a);
		credits.StartCoroutine(credits.UpdateCredits(3));
		Host.Run(0.25f);
		Assert.Equal("12", count.text);
		Assert.Equal(25, count.fontSize);
		Assert.Equal(32, sized.fontSize);
		// At 0.25 s the alpha is 0.5, a rate of about 2 per second, and it stays at or just above
		// 1 after another second.
		Assert.Equal(0.5f, fading.color.a, 3);
		Assert.Equal("1c", credits.guiText.text);
		PlayerPrefs.SetInt("enemies", 11);
		Host.Run(1f);
		// The count is reread from PlayerPrefs, so changing "enemies" to 11 shows up after the
		// next run.
		Assert.Equal("11", count.text);
		Assert.InRange(fading.color.a, 1f, 1.04f);
		// the count runs from 0 up to the credits
		Assert.Equal("3c", credits.guiText.text);
		fading.gameObject.SetActive(false);
		fading.gameObject.SetActive(true);
		// Turning the object off and on again resets the fade to 0 at once.
		Assert.Equal(0f, fading.color.a);
	}

	[Theory]
	// a 16:9 texture on the 16:9 screen takes the first branch
	[InlineData(16, 9, 320f, 180f)]
	[InlineData(400, 100, 640f, 160f)]
	public void GUITextureScaleSizesTheInsetFromTheAspects(int width, int height, float insetWidth, float insetHeight) {
		GUITexture texture = null;
		Load(() => {
			texture = new GameObject("Background").AddComponent<GUITexture>();
			texture.texture = new Texture2D(width, height);
			GUITextureScale scale = texture.gameObject.AddComponent<GUITextureScale>();
			scale.widthSize = 2;
			scale.heightSize = 4;
		});
		// The screen these tests' taps imply is 1280 by 720. A 16:9 texture gets 720 / 4 = 180
		// high and 180 × 16 / 9 = 320 wide. A wider 400×100 texture gets 1280 / 2 = 640 wide and
		// 640 × 100 / 400 = 160 high.
		Host.Frame();
		Assert.Equal(insetWidth, texture.pixelInset.width, 2);
		Assert.Equal(insetHeight, texture.pixelInset.height, 2);
	}

	[Fact]
	public void BackgroundCopiesComeEveryThreePointOneSecondsScrollAndLastSeven() {
		Load(() => {
			GameObject bg = Host.Prefab("Background");
			bg.AddComponent<backgroundScroll>();
			GameObject spawner = new GameObject("Spawner");
			spawner.transform.position = new Vector3(-10, 2, 0);
			spawner.AddComponent<backgroundSpawn>().bg = bg.transform;
		});
		// The first copy appears at the spawner on the first frame and moves left 6 units a
		// second, from −10 to −4 in 1 s.
		Host.Frame();
		backgroundScroll first = All<backgroundScroll>().Single();
		Assert.Equal(new Vector3(-10, 2, 0), first.transform.position);
		Host.Run(1f);
		Assert.Equal(-4f, first.transform.position.x, 3);
		// The second copy arrives between 3.05 s and 3.15 s and the third by 6.85 s. The first is
		// gone by 7.1 s, and a destroyed Unity object tests false.
		Host.Run(2.05f);
		Assert.Single(All<backgroundScroll>());
		Host.Run(0.1f);
		Assert.Equal(2, All<backgroundScroll>().Length);
		Host.Run(3.7f);
		Assert.Equal(3, All<backgroundScroll>().Length);
		Host.Run(0.25f);
		Assert.Equal(2, All<backgroundScroll>().Length);
		Assert.False(first);
	}
}

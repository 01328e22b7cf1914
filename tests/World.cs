/*
 * The tests' start: the program as example/ starts it (the scene builders, the boot scene and its
 * frames), with the console captured, and a tap on a named button as a player would make it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World {

	public static StringWriter Output;

	public static void Start() {
		Host.Reset();
		Output = new StringWriter();
		Console.SetOut(Output);
		UnityEngine.Random.seed = 1;
		Scenes.Register();
		Host.Load("Boot");
		Host.Run(0.1f);
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name) {
		return GameObject.Find(name).guiText.text;
	}

	// A click, and the half second that the buttons wait before they act.
	public static void Click(string name) {
		Host.Click(name);
		Host.Run(0.5f);
	}

	// A tap in the middle of the button's texture.
	public static void Tap(string name) {
		GUITexture texture = Get<GUITexture>(name);
		Vector3 p = texture.transform.position;
		Host.Tap(p.x * Screen.width + texture.pixelInset.x + texture.pixelInset.width / 2,
			p.y * Screen.height + texture.pixelInset.y + texture.pixelInset.height / 2);
	}
}

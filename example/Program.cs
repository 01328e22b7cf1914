/*
 * The start, as Unity starts the game: the first scene in build order (the boot scene, whose
 * Initialize loads "Chapter 1"), then frames at 60 a second and the player's input, one command a
 * line from standard input: click NAME, touch X Y, key NAME, wait S, show.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main() {
		Scenes.Register();
		Host.Load("Boot");
		Host.Run(0.1f);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ');
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0]) {
				case "click": Host.Click(rest); break;
				case "touch": Host.Tap(Number(words[1]), Number(words[2])); break;
				case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
				case "wait": Host.Run(Number(rest)); break;
				case "show": Show(); break;
				case "": break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Show() {
		Console.WriteLine("scene: " + Host.SceneName());
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType(typeof(GUIText))) {
			Console.WriteLine(text.name + ": " + text.text.Replace("\n", " / "));
		}
	}
}

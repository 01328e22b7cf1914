/*
 * Stand-in for UnityEngine's static services (Time, Application, Screen, Input, GUI, PlayerPrefs,
 * Debug, Resources): only the members that src/ uses. Input is what the host set for the frame;
 * PlayerPrefs live in memory for the life of the process; Resources are read from the folder
 * Resources beside the game's assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static int loadedLevel { get { return Host.level; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Host.LoadLevel(Host.SceneIndex(name), name);
		}

		public static void LoadLevel(int index) {
			Host.LoadLevel(index, "");
		}

		public static void Quit() {
			Host.quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Return, KeypadEnter, V, X }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Host.touches.ToArray(); } }
		public static int touchCount { get { return Host.touches.Length; } }

		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && Host.fire1Up; }
	}

	public static class GUI
	{
		// True in the OnGUI of a frame whose click lies in the rectangle.
		public static bool Button(Rect position, string text) { return Host.Pressed(position); }
		public static bool Button(Rect position, Texture image) { return Host.Pressed(position); }
	}

	public static class GUIUtility
	{
		public static int hotControl;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.ContainsKey(key) && values[key] is int ? (int)values[key] : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.ContainsKey(key) && values[key] is float ? (float)values[key] : 0f; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key) { return values.ContainsKey(key) && values[key] is string ? (string)values[key] : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class Resources
	{
		static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// A .txt file is a TextAsset; an image is a blank placeholder of its size; null where there is
		// no file.
		public static Object Load(string path, Type type) {
			string directory = Path.GetDirectoryName(Path.Combine(folder, path));
			string file = Directory.Exists(directory)
				? Directory.GetFiles(directory, Path.GetFileName(path) + ".*").FirstOrDefault()
				: null;
			if (file == null) return null;
			if (Path.GetExtension(file) == ".txt") return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			byte[] header = File.ReadAllBytes(file).Take(24).ToArray();
			Texture2D texture = new Texture2D(header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19],
				header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23]) { name = Path.GetFileName(path) };
			if (type == typeof(Sprite)) return new Sprite { texture = texture, name = texture.name };
			return texture;
		}
	}
}

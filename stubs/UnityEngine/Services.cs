// Stand-in for the Unity engine: input, time, scene loading, the log, saved preferences and
// resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { A, D, S, W, Escape }

	public struct Touch
	{
		// Screen pixels, y from the bottom.
		public Vector2 position;
	}

	// The host sets what is held each frame; down and up hold in the frame a key changes.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> heldBefore = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return held.Contains (key) && !heldBefore.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return !held.Contains (key) && heldBefore.Contains (key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }

		internal static void EndFrame ()
		{
			heldBefore = new HashSet<KeyCode> (held);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class Application
	{
		// The scene asked for; the host loads it at the end of the frame.
		public static string levelToLoad;

		public static void LoadLevel (string name) { levelToLoad = name; }
		public static void LoadLevel (int index) { levelToLoad = index.ToString (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	// Kept as key=value lines in a file in the folder the program runs from.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		public static float GetFloat (string key) { return float.Parse (Get (key), CultureInfo.InvariantCulture); }
		public static int GetInt (string key) { return int.Parse (Get (key), CultureInfo.InvariantCulture); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }

		public static void DeleteAll ()
		{
			prefs = new Dictionary<string, string> ();
			File.Delete (file);
		}

		static string Get (string key)
		{
			if (prefs == null) {
				prefs = File.Exists (file) ? File.ReadLines (file).Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => pair[1]) : new Dictionary<string, string> ();
			}
			string value;
			return prefs.TryGetValue (key, out value) ? value : "0";
		}

		static void Set (string key, string value)
		{
			// FinishLevel sets Money on every GUI pass: the file is written only when a value changes.
			if (Get (key) == value) {
				return;
			}
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	// Assets are the files under the game's Resources folder beside the program, found by path
	// without the extension.
	public static class Resources
	{
		public static T Load<T> (string path) where T : Object, new ()
		{
			string folder = Path.GetDirectoryName (Path.Combine (AppContext.BaseDirectory, "Resources", path));
			if (!Directory.Exists (folder) || Directory.GetFiles (folder, Path.GetFileName (path) + ".*").Length == 0) {
				return null;
			}
			return new T { name = Path.GetFileName (path) };
		}
	}
}

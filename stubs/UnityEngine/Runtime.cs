// Stands in for the Unity engine: time, input set by the host, screen, application, PlayerPrefs and sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1f;
	}

	public static class Input {
		// Held keys, and the click (GUI coordinates) of the next frame: set by the host.
		public static HashSet<string> keys = new HashSet<string>();
		public static Vector2? click;
		public static int touchCount;

		public static bool GetKey(string name) { return keys.Contains(name); }

		public static bool GetMouseButton(int button) { return button == 0 && click != null; }
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) { Engine.nextLevel = name; }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// Kept as key<TAB>value lines in a file, so that they outlive a restart.
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		public static string GetString(string key) {
			string value;
			return Read().TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pref => pref.Key + "\t" + pref.Value));
		}

		private static Dictionary<string, string> Read() {
			var lines = File.Exists(path) ? File.ReadLines(path) : new string[0];
			return lines.Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]);
		}
	}

	public class AudioSource : Behaviour {
		public void Play() { Console.WriteLine(gameObject.name + ": clip played"); }
	}
}

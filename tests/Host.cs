// Drives a level as the host does, and keeps what the game printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host {
	public static StringWriter output;

	public static void Load(string level) {
		// A new temp file for each load keeps scores stored by earlier tests out of this one.
		PlayerPrefs.path = Path.GetTempFileName();
		// Engine.Load leaves time, keys and quit as they were, so they are reset here.
		Time.time = 0f;
		Time.timeScale = 1f;
		Input.keys.Clear();
		Engine.quit = false;
		Console.SetOut(output = new StringWriter());
		Levels.Load(level);
		// One frame runs Awake, Start and OnGUI, so GUI.drawn holds the level's first screen.
		Frames(1);
	}

	public static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame();
		}
	}

	public static void Click(string text) {
		Rect rect = Find("Button", text).rect;
		// The click lands one unit inside the button's top-left corner and is cleared after this
		// frame.
		Input.click = new Vector2(rect.x + 1, rect.y + 1);
		Engine.Frame();
	}

	public static Drawn Find(string kind, string text) {
		return GUI.drawn.Find(drawn => drawn.kind == kind && drawn.text == text);
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static Vector3 At(string name) {
		return GameObject.Find(name).transform.position;
	}
}

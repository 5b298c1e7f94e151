// The host: loads a level as Unity would, then runs its frames on commands typed one a line.
using System;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Levels.Load(args.Length > 0 ? args[0] : "Runner");
		string line;
		// Engine.quit is checked before each read, so after Application.Quit no further line is
		// read.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) {
				Console.WriteLine("commands: frames N | press KEY | release KEY | click X Y | show");
			}
		}
	}

	private static bool Run(string[] words) {
		int count;
		float x, y;
		// The key joins the first word to the word count, so "frames 10" gives "frames2". A wrong
		// number of words, like a number that does not parse, falls through to the usage line.
		string command = words.Length > 0 ? words[0] + words.Length : string.Empty;
		if (command == "frames2" && int.TryParse(words[1], out count)) {
			for (int i = 0; i < count && !Engine.quit; i++) {
				Engine.Frame();
			}
		} else if (command == "press2") {
			Input.keys.Add(words[1]);
		} else if (command == "release2") {
			Input.keys.Remove(words[1]);
		} else if (command == "click3" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)) {
			Input.click = new Vector2(x, y);
		} else if (command == "show1") {
			// Newlines in drawn text are escaped so that each item prints on one line.
			GUI.drawn.ForEach(drawn => Console.WriteLine(drawn.kind + " " + drawn.rect + " " + drawn.text.Replace("\n", "\\n")));
			Engine.scene.FindAll(obj => obj.name == "Player" || obj.name == "GameArea").ForEach(obj => Console.WriteLine(obj.name + " at " + obj.transform.position));
		} else {
			return false;
		}
		return true;
	}
}

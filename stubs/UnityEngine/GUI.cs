// Stands in for the Unity engine: immediate-mode GUI, drawn as text that the host prints.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public record Drawn(string kind, Rect rect, string text, GUIStyle style);

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static List<Drawn> drawn = new List<Drawn>();

		public static void Box(Rect position, string text, GUIStyle style) { drawn.Add(new Drawn("Box", position, text, style)); }
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(new Drawn("Label", position, text, style)); }

		// True when the click of this frame lies in the button.
		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add(new Drawn("Button", position, text, style));
			return Input.click != null && position.Contains(Input.click.Value);
		}
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle();
	}

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		/// <summary>
		/// A new style has fontSize 12 here, where Unity starts at 0, meaning the font's own size.
		/// </summary>
		public int fontSize = 12;
		public bool stretchWidth, stretchHeight, wordWrap;
		public TextAnchor alignment;

		public GUIStyle() {
		}

		public GUIStyle(GUIStyle other) {
			foreach (FieldInfo field in typeof(GUIStyle).GetFields()) {
				field.SetValue(this, field.GetValue(other));
			}
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
		}

		// Estimated from the font size and the text.
		public Vector2 CalcSize(GUIContent content) {
			string[] lines = content.text.Split('\n');
			return new Vector2(lines.Max(line => line.Length) * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
		}
	}

	public class GUIContent {
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public class Font {
	}

	public class Texture2D {
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>
	/// Only MiddleCenter exists here, while Unity's TextAnchor has nine values.
	/// </summary>
	public enum TextAnchor { MiddleCenter }
}

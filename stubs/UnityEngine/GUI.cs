// Stand-in for Unity's immediate-mode GUI (the engine is not here): nothing is drawn. Each frame keeps
// the texts drawn, for the host to show, and the control showing the text the host clicked answers.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle {
		public int fontSize;
	}

	public static class GUI {
		public static int depth;
		public static Color backgroundColor;
		public static readonly List<string> texts = new List<string>();
		public static string clicked;

		public static void Box(Rect position, string text) {
			texts.Add(text);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			texts.Add(text);
		}

		public static bool Button(Rect position, string text) {
			texts.Add(text);
			return text == clicked;
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			return Button(position, text);
		}

		public static int Toolbar(Rect position, int selected, string[] labels) {
			texts.AddRange(labels);
			int index = Array.IndexOf(labels, clicked);
			return index < 0 ? selected : index;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect view) {
			return scrollPosition;
		}

		public static void EndScrollView() { }
	}
}

// Unity's UI namespace, which Death.cs names and does not use.
namespace UnityEngine.UI { }

// Stand-in for the Unity engine, not the engine itself: the immediate-mode GUI draws nothing; the
// engine keeps what was drawn, and a button answers to the frame's click.
namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object {
		public GUIStyle textArea = new GUIStyle();
	}

	/// <summary>One thing drawn: its kind, where, and its text or the name of its texture in brackets.</summary>
	public record Drawn(string kind, Rect rect, string text);

	public static class GUI {
		public static void Label(Rect position, string text, GUIStyle style) {
			Engine.drawn.Add(new Drawn("label", position, text));
		}

		public static void Box(Rect position, string text) {
			Engine.drawn.Add(new Drawn("box", position, text));
		}

		public static void TextArea(Rect position, string text, GUIStyle style) {
			Engine.drawn.Add(new Drawn("text area", position, text));
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, "[" + image?.name + "]");

		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);

		/// <summary>True for the first button drawn in the frame whose rect holds the click.</summary>
		static bool Button(Rect position, string text) {
			Engine.drawn.Add(new Drawn("button", position, text));
			if (Engine.click == null || !position.Contains(Engine.click.Value))
				return false;
			Engine.click = null;
			return true;
		}
	}
}

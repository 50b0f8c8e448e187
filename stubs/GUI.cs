// Stand-in for the Unity engine: immediate-mode GUI that records what each OnGUI draws this frame and
// answers the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";
	}

	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public static class GUI
	{
		/// <summary>What was drawn this frame, a line each: kind, rect, then the text, or the style's name
		/// in brackets where the text is blank.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>A click from the host this frame, in GUI points (pixels from the top left).</summary>
		public static Vector2? click;
		/// <summary>The tooltip of the button under the mouse.</summary>
		public static string tooltip = "";

		internal static void Begin()
		{
			drawn.Clear();
			tooltip = "";
		}

		public static void Box(Rect position, string text, GUIStyle style) { Draw("box", position, text, style); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text, style); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text, ""), style); }

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			Draw("button", position, content.text, style);
			if (position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) tooltip = content.tooltip;
			return click.HasValue && position.Contains(click.Value);
		}

		static void Draw(string kind, Rect position, string text, GUIStyle style)
		{
			drawn.Add(kind + " " + position + " " + (string.IsNullOrWhiteSpace(text) ? "[" + style.name + "]" : text));
		}
	}
}

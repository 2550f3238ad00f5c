// A plain stand-in for the Unity engine's immediate-mode GUI, which is not rebuilt: nothing is
// rendered; each call is recorded for the host to print, and a button answers the host's tap.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;

		// What this frame drew, one line a call; the host clears it before each frame's OnGUI.
		public static List<string> drawn = new List<string>();

		// The host's tap for this frame, top-left origin, or null.
		public static (float x, float y)? tap;

		public static bool Button(Rect position, string text, string style)
		{
			drawn.Add($"Button {style} {skin.GetStyle(style).normal.background?.name} {position}");
			return tap != null && tap.Value.x >= position.x && tap.Value.x < position.x + position.width
				&& tap.Value.y >= position.y && tap.Value.y < position.y + position.height;
		}

		public static void Label(Rect position, string text, string style)
		{
			drawn.Add($"Label {style} {skin.GetStyle(style).fontSize} \"{text}\" {position}");
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add($"Texture {image?.name} {position}");
		}
	}

	public class GUISkin
	{
		private Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		// The skin's custom style of that name, made on the first ask.
		public GUIStyle GetStyle(string name)
		{
			if (!styles.TryGetValue(name, out GUIStyle style))
			{
				styles[name] = style = new GUIStyle();
			}
			return style;
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}
}

// Stand-in for the Unity engine: the immediate-mode GUI. As the screen, it keeps a text list of
// what the last frame drew, and a button is pressed by the host's click for that frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static int depth;
		public static List<string> drawn = new List<string> ();
		// GUI pixels, y from the top; one click presses at most one button.
		public static Vector2? click;
		static Vector2 windowCorner;

		public delegate void WindowFunction (int id);

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text)
		{
			Add ("window", clientRect, text);
			windowCorner = new Vector2 (clientRect.x, clientRect.y);
			func (id);
			windowCorner = new Vector2 ();
			return clientRect;
		}

		public static void Label (Rect position, string text)
		{
			Add ("label", position, text);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Add ("label", position, text);
		}

		public static void DrawTexture (Rect position, Texture2D image)
		{
			Add ("texture", position, Name (image));
		}

		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Add ("texture", position, Name (image));
		}

		public static bool Button (Rect position, string text)
		{
			return Button (position, text, null);
		}

		public static bool Button (Rect position, Texture2D image)
		{
			return Button (position, Name (image), null);
		}

		public static bool Button (Rect position, Texture2D image, GUIStyle style)
		{
			return Button (position, Name (image), null);
		}

		// An empty text shows the style's background instead.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			if (text == string.Empty && style != null) {
				text = Name (style.normal.background);
			}
			Rect onScreen = Add ("button", position, text);
			if (click == null || !onScreen.Contains (click.Value)) {
				return false;
			}
			click = null;
			return true;
		}

		static string Name (Texture2D image)
		{
			return image == null ? "(no texture)" : image.name;
		}

		static Rect Add (string kind, Rect position, string text)
		{
			Rect onScreen = new Rect (position.x + windowCorner.x, position.y + windowCorner.y, position.width, position.height);
			drawn.Add (kind + " " + onScreen + " " + text);
			return onScreen;
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public bool wordWrap;
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class Texture2D : Object
	{
	}

	public class Font : Object
	{
	}

	public enum ScaleMode { StretchToFill }

	public enum TextAnchor { MiddleCenter }

	public static class Screen
	{
		public static int width = 800, height = 480;
	}
}

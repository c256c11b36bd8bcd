// Stand-in for the Unity engine: immediate-mode drawing. Nothing is rendered; each label and
// texture drawn in the last OnGUI pass is kept, so that the `show` command can print it.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Nothing is rendered by this stub, unlike Unity. Each draw call, Box included, records only
	/// the texture's name and the screen rectangle. Style, content, texture coordinates, borders
	/// and tint are ignored.
	/// </summary>
	public static class GUI {
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin ();
		internal static List<string> drawn = new List<string> ();

		public static void DrawTexture (Rect position, Texture image)
		{
			Drawn (image, position);
		}

		public static void DrawTextureWithTexCoords (Rect position, Texture image, Rect texCoords)
		{
			Drawn (image, position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			drawn.Add ("label \"" + text.Replace ("\n", "\\n") + "\" at " + position);
		}

		public static void Box (Rect position, GUIContent content)
		{
			Drawn (skin.box.normal.background, position);
		}

		internal static void Drawn (Texture image, Rect position)
		{
			drawn.Add ("texture " + image.name + " at " + position);
		}
	}

	public static class Graphics {
		public static void DrawTexture (Rect screenRect, Texture texture)
		{
			GUI.Drawn (texture, screenRect);
		}

		public static void DrawTexture (Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder,
			int topBorder, int bottomBorder, Color color)
		{
			GUI.Drawn (texture, screenRect);
		}
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle ();
	}

	public class GUIContent {
		public static GUIContent none = new GUIContent ();
	}
}

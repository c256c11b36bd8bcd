// Stand-in for the Unity engine: a 1280x720 touch screen, its input and the frame time. The
// player loop sets the input of each frame from the `tap` and `key` commands.
namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static bool multiTouchEnabled;
		private static bool mouseHeld, mouseDown, mouseUp;
		internal static KeyCode? keyDown;

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keyDown == key;
		}

		/// <summary>
		/// A finger on the screen (down) or lifted from it; the position has its origin at the
		/// bottom left, as Unity's has.
		/// </summary>
		internal static void Finger (Vector2 position, bool down)
		{
			mousePosition = new Vector3 (position.x, position.y, 0);
			mouseHeld = mouseDown = down;
			mouseUp = !down;
			touches = new Touch[] { new Touch { position = position, phase = down ? TouchPhase.Began : TouchPhase.Ended } };
		}

		internal static void Lifted ()
		{
			mouseUp = false;
			touches = new Touch[0];
		}
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase {
		Began,
		Ended
	}

	public enum KeyCode {
		Escape
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}

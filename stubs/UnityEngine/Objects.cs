// Stand-in for the Unity engine: the scripts' base class and the assets.

namespace UnityEngine {
	/// <summary>
	/// Base of the scripts; Awake, Start, Update, OnGUI and the other messages are found by name.
	/// </summary>
	public class MonoBehaviour {
	}

	public class Texture {
		public string name;
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		private Color[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public void SetPixel (int x, int y, Color color)
		{
			if (pixels == null)
				pixels = new Color[width * height];
			pixels[y * width + x] = color;
		}

		// There is no graphics card to upload the pixels to.
		public void Apply ()
		{
		}
	}

	/// <summary>
	/// Keeps whether the clip is playing; nothing is heard.
	/// </summary>
	public class AudioSource {
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}

using System;
using System.Reflection;
using UnityEngine;
/// <summary>
/// The start: does the host's part, as Unity does with the game's scene, and runs the player loop
/// on the commands of standard input.
/// </summary>
public class Program {
	public static void Main () {
		BuildScene ();
		PlayerLoop.Run (Console.In);
	}

	/// <summary>
	/// Builds "Main Camera" with the game's scripts, their public textures, sounds and styles
	/// filled with blank placeholders.
	/// </summary>
	public static GameObject BuildScene () {
		GameObject camera = new GameObject (DRANORELScript.scriptObj);
		Fill (camera.AddComponent<Menu> ());
		Fill (camera.AddComponent<Game> ());
		camera.AddComponent<DRANORELScript> ();
		camera.AddComponent<DRANORELUnityHook> ();
		return camera;
	}

	// Textures are named after their field: the dialogs' button is 320x100, backgrounds and masks
	// fill the 1280x720 screen, the rest are 200x200.
	private static void Fill (MonoBehaviour script) {
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType == typeof (Texture)) {
				bool screen = field.Name.Contains ("Background") || field.Name.Contains ("Mask");
				Texture2D texture = field.Name == "t2dBtn" ? new Texture2D (320, 100) : screen ? new Texture2D (1280, 720) : new Texture2D (200, 200);
				texture.name = field.Name;
				field.SetValue (script, texture);
			} else if (field.FieldType == typeof (AudioSource)) {
				field.SetValue (script, new AudioSource ());
			} else if (field.FieldType == typeof (GUIStyle)) {
				field.SetValue (script, new GUIStyle ());
			}
		}
	}
}

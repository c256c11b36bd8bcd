// Stand-in for the Unity engine: the player loop that runs the scene, driven by commands, one a
// line: wait S, tap X Y, key NAME, send METHOD TEXT, show, pause, quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// A named object of the scene; the player loop sends its messages to the components it holds.
	/// </summary>
	public class GameObject {
		public string name;
		internal List<MonoBehaviour> components = new List<MonoBehaviour> ();

		public GameObject (string name)
		{
			this.name = name;
			PlayerLoop.objects.Add (this);
		}

		public T AddComponent<T> () where T : MonoBehaviour, new ()
		{
			T component = new T ();
			components.Add (component);
			return component;
		}
	}


	/// <summary>
	/// Awake on every component, then Start on every one, then a frame each 1/60 s: that frame's
	/// input, Update on every component, then OnGUI on every one.
	/// </summary>
	public static class PlayerLoop {
		internal static List<GameObject> objects = new List<GameObject> ();
		private static bool ended;

		/// <summary>
		/// Starts the scene and runs the commands of the input; its end quits.
		/// </summary>
		public static void Run (TextReader input)
		{
			Start ();
			string line;
			while ((line = input.ReadLine ()) != null && Command (line)) {
			}
			Command ("quit");
		}

		public static void Start ()
		{
			Send ("Awake");
			Send ("Start");
		}

		/// <summary>
		/// Runs one command; false once the run has ended.
		/// </summary>
		public static bool Command (string line)
		{
			string[] words = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (ended || words.Length == 0)
				return !ended;
			switch (words[0]) {
			case "wait":
				for (int i = (int)Math.Round (float.Parse (words[1]) * 60); i > 0; i--)
					Frame ();
				break;
			case "tap":
				// Screen pixels from the top left; Unity's positions start at the bottom left.
				Vector2 position = new Vector2 (float.Parse (words[1]), Screen.height - float.Parse (words[2]));
				Input.Finger (position, true);
				Frame ();
				Input.Finger (position, false);
				Frame ();
				Input.Lifted ();
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode> (words[1]);
				Frame ();
				Input.keyDown = null;
				break;
			case "send":
				Send (objects.Find (o => o.name == "Main Camera"), words[1], words.Length > 2 ? words[2] : "");
				break;
			case "show":
				foreach (string drawn in GUI.drawn)
					Console.WriteLine (drawn);
				break;
			case "pause":
				Send ("OnApplicationPause", true);
				Send ("OnApplicationPause", false);
				break;
			case "quit":
				Application.Quit ();
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
			if (Application.quitRequested) {
				Send ("OnApplicationQuit");
				ended = true;
			}
			return !ended;
		}

		private static void Frame ()
		{
			if (Application.quitRequested)
				return;
			Time.deltaTime = 1 / 60f;
			Send ("Update");
			GUI.drawn.Clear ();
			Send ("OnGUI");
		}

		private static void Send (string message, params object[] args)
		{
			foreach (GameObject target in objects)
				Send (target, message, args);
		}

		// Calls the message method, private ones too, on each component that has it; an exception
		// is printed, as Unity's console does, and the loop goes on.
		private static void Send (GameObject target, string message, params object[] args)
		{
			foreach (MonoBehaviour component in target.components) {
				try {
					MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (method != null)
						method.Invoke (component, method.GetParameters ().Length == 0 ? null : args);
				} catch (Exception e) {
					Console.WriteLine (e.InnerException ?? e);
				}
			}
		}
	}
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A start of the game as a user runs it: the scene that example/ builds, on a fresh PlayerPrefs
/// file, driven by the player loop's commands, with all it prints kept.
/// </summary>
public class Scene {
	public const string Plugin = "java: com.rolltech.dranorel.unity.DRANORELUnityPlugin.";
	public StringWriter Output = new StringWriter ();
	public string Prefs = Path.GetTempFileName ();
	public Menu Menu;
	public Game Game;

	public Scene (string prefs = "", string locale = "en_US", string user = null, bool offline = false) {
		File.WriteAllText (Prefs, prefs);
		Environment.SetEnvironmentVariable ("UNITY_PLAYERPREFS", Prefs);
		Environment.SetEnvironmentVariable ("UNITY_LOCALE", locale);
		Environment.SetEnvironmentVariable ("DRANOREL_USER", user);
		Environment.SetEnvironmentVariable ("UNITY_OFFLINE", offline ? "1" : null);
		Launch ();
	}

	/// <summary>
	/// PlayerPrefs of a player who last saved the given number of days ago.
	/// </summary>
	public static string Returning (int daysAgo = 0) {
		DateTime saved = DateTime.Now.AddDays (-daysAgo);
		return "NoFirstPlay=1\nYear=" + saved.Year + "\nMonth=" + saved.Month + "\nDay=" + saved.Day + "\n";
	}

	/// <summary>
	/// A new start of the program on the same PlayerPrefs file, every static as a new process has it.
	/// </summary>
	public void Launch () {
		foreach (Type type in typeof (Game).Assembly.GetTypes ().Concat (typeof (PlayerLoop).Assembly.GetTypes ())) {
			if (type.Name.StartsWith ("<"))
				continue;
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
			}
			if (type.TypeInitializer != null) {
				// Runs the static initializer again, which reflection alone does not.
				DynamicMethod initializer = new DynamicMethod ("Initialize", null, null, type.Module, true);
				ILGenerator il = initializer.GetILGenerator ();
				il.Emit (OpCodes.Call, type.TypeInitializer);
				il.Emit (OpCodes.Ret);
				initializer.Invoke (null, null);
			}
		}
		Console.SetOut (Output);
		GameObject camera = Program.BuildScene ();
		Menu = camera.components.OfType<Menu> ().Single ();
		Game = camera.components.OfType<Game> ().Single ();
		PlayerLoop.Start ();
	}

	/// <summary>
	/// Runs the commands; false once the program has ended.
	/// </summary>
	public bool Do (params string[] commands) {
		bool running = true;
		foreach (string command in commands)
			running = PlayerLoop.Command (command);
		return running;
	}

	public string Show () {
		int start = Output.GetStringBuilder ().Length;
		Do ("show");
		return Output.ToString ().Substring (start);
	}

	/// <summary>
	/// Skips a returning player's intro and closes a guest's help dialog.
	/// </summary>
	public void ToMenu () {
		Do ("tap 640 360", "wait 0.1");
		if (GameSettings.DialogState == Unity_GUI.DialogState.Stop)
			Do ("tap 665 530", "wait 0.1");
	}

	/// <summary>
	/// From the menu: the mode's button, the help screen's OK, and the countdown.
	/// </summary>
	public void StartGame (GameMode mode) {
		Do (mode == GameMode.Boss ? "tap 803 490" : "tap 162 510", "wait 1.5", "tap 675 535", "wait 3.2");
	}

	/// <summary>
	/// A game of a returning, signed-in player, started from the menu.
	/// </summary>
	public static Scene Playing (GameMode mode, string prefs = "") {
		Scene scene = new Scene (Returning () + prefs, user: "Amy");
		scene.ToMenu ();
		scene.StartGame (mode);
		return scene;
	}

	/// <summary>
	/// Taps a front-row mole where no other mole reaches.
	/// </summary>
	public void Tap (Mole mole) {
		Do (FormattableString.Invariant ($"tap {mole.Position.x + 100} {mole.Position.y + 5}"));
	}

	/// <summary>
	/// A front-row mole of the given kind, fully up.
	/// </summary>
	public Mole Up (MoleType type) {
		Mole mole = Game.mole[8];
		mole.MoleType = type;
		mole.MoleState = MoleState.Top;
		mole.MoveValue = 0;
		return mole;
	}
}

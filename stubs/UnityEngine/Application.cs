// Stand-in for the Unity engine: the application, its saved preferences and its log. Settings
// are environment variables: UNITY_OFFLINE=1 takes the network away, UNITY_PLAYERPREFS names the
// preferences file (default playerprefs.txt in the current folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		internal static bool quitRequested;

		public static NetworkReachability internetReachability {
			get {
				return Environment.GetEnvironmentVariable ("UNITY_OFFLINE") == "1"
					? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		/// <summary>
		/// The player loop ends the run after the current frame.
		/// </summary>
		public static void Quit ()
		{
			quitRequested = true;
		}
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	/// <summary>
	/// Ints by key, read from the file at the first use and written back by Save, one key=value a line.
	/// </summary>
	public static class PlayerPrefs {
		private static Dictionary<string, int> values;

		private static string FilePath {
			get { return Environment.GetEnvironmentVariable ("UNITY_PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		private static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (FilePath)) {
						foreach (string line in File.ReadAllLines (FilePath)) {
							string[] pair = line.Split ('=');
							values[pair[0]] = int.Parse (pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Values[key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (FilePath, Values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug {
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}

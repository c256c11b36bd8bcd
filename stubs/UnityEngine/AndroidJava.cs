// Stand-in for the Unity engine: the bridge to Java on the phone. Each call prints one line
// (class, method, arguments) and an argument with no Java type throws. The answers stand in for
// the phone: java.util.Locale gives UNITY_LOCALE (default en_US; set but empty gives none), the
// current activity's "vibrator" service takes vibrate calls, and the DRANOREL plugin stands in for
// the sign-in, leaderboard, ad and billing services: the player is a guest unless DRANOREL_USER
// names a signed-in user, and every other call (billing too, so nothing is ever paid) only prints.
using System;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		private const string Plugin = "com.rolltech.dranorel.unity.DRANORELUnityPlugin";
		private string className;

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Invoke (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			object answer = Invoke (methodName, args);
			return answer == null ? default (T) : (T)answer;
		}

		public void Dispose ()
		{
		}

		protected object Invoke (string member, object[] args)
		{
			foreach (object arg in args) {
				if (!(arg == null || arg is string || arg is Array || arg is AndroidJavaObject || arg.GetType ().IsPrimitive))
					throw new ArgumentException ("JNI: no Java type for the argument " + arg + " of " + className + "." + member);
			}
			Console.WriteLine ("java: " + className + "." + member + "(" + string.Join (", ", args) + ")");
			string user = Environment.GetEnvironmentVariable ("DRANOREL_USER");
			switch (className + "." + member) {
			case "java.util.Locale.getDefault":
				return new AndroidJavaObject ("java.util.Locale");
			case "java.util.Locale.toString":
				string locale = Environment.GetEnvironmentVariable ("UNITY_LOCALE") ?? "en_US";
				return locale == "" ? null : locale;
			case "com.unity3d.player.UnityPlayer.currentActivity":
				return new AndroidJavaObject ("android.app.Activity");
			case "android.app.Activity.getSystemService":
				return "vibrator".Equals (args[0]) ? new AndroidJavaObject ("android.os.Vibrator") : null;
			case Plugin + ".isGuestUser":
				return string.IsNullOrEmpty (user);
			case Plugin + ".getUserName":
				return user;
			}
			return null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return Call<T> (methodName, args);
		}

		public T GetStatic<T> (string fieldName)
		{
			return Call<T> (fieldName);
		}
	}
}

using UnityEngine;

/// <summary>
/// Receives the Android plugin's callbacks; the plugin is told the target object by name through
/// scriptObj, so this script must sit on that object.
/// </summary>
public class DRANORELScript : MonoBehaviour
{
	public static string APP_SECRET = "YOUR_APP_SECRET";
	public static string scriptObj = "Main Camera";
	
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnGUI ()
	{
	
	}
	
	private void loginCB (string result)
	{
		// Resets the slot counter so the two score callbacks fill TempScore index 0 then 1, in the
		// order the loads were issued.
		if (result == "true") {
			GameSettings.TestCount = 0;
			DRANORELUnityHook.loadScore ("LOm89Qi1ZASJX");
			DRANORELUnityHook.loadScore ("Lgs8ZkvVAmPZ9");
		}
	}
	
	private void loadScoreCB (string result)
	{
		string result_formatted = result;
		
		// Only numeric results are parsed; "true"/"false" status strings and offline replies are
		// ignored.
		if(result != "true" && result != "false" && Application.internetReachability != NetworkReachability.NotReachable)
		{
			//若分數有千分號則去掉千分號
			if(result_formatted.Length == 6)
			{
				// Removes two separators at fixed places, e.g. "1,2,345" becomes "12345"; the
				// second index is taken after the first removal has shifted the string.
				result_formatted = result_formatted.Remove (1, 1);
				result_formatted = result_formatted.Remove (4, 1);
			}
			
			if(result_formatted.Length == 7)
			{
				result_formatted = result_formatted.Remove (2, 1);
				result_formatted = result_formatted.Remove (5, 1);
			}
			
			if(result_formatted.Length == 8)
			{
				result_formatted = result_formatted.Remove (3, 1);
				result_formatted = result_formatted.Remove (6, 1);
			}
			
			// TestCount advances only after the first result, so any later callback overwrites
			// slot 1 and BossScore.
			GameSettings.TempScore[GameSettings.TestCount] = result_formatted;			
			
			// Throws if anything non-numeric survives the separator stripping, such as a score
			// with a different separator layout.
			int score = System.Convert.ToInt32(GameSettings.TempScore[GameSettings.TestCount]);
			if (GameSettings.TestCount == 1) {
				GameSettings.BossScore = score;
			}
			if (GameSettings.TestCount == 0) {
				GameSettings.GeneralScore = score;
				GameSettings.TestCount++;
			}
		}
		
		
		
	}
	
	private void DRANORELCallback (string result)
	{
	}
}

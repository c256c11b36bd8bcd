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
			GameSettings.ScoreSlot = 0;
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
			// Keeps the digits alone, whatever the length: the separators and the one-character
			// suffix go, e.g. "12,345X" becomes "12345" and "999X" becomes "999".
			result_formatted = System.Text.RegularExpressions.Regex.Replace (result_formatted, "[^0-9]", "");
			
			// ScoreSlot advances only after the first result, so any later callback overwrites
			// slot 1 and BossScore.
			GameSettings.TempScore[GameSettings.ScoreSlot] = result_formatted;			
			
			// Throws if the answer held no digit at all.
			int score = System.Convert.ToInt32(GameSettings.TempScore[GameSettings.ScoreSlot]);
			if (GameSettings.ScoreSlot == 1) {
				GameSettings.BossScore = score;
			}
			if (GameSettings.ScoreSlot == 0) {
				GameSettings.GeneralScore = score;
				GameSettings.ScoreSlot++;
			}
		}
		
		
		
	}
	
	private void DRANORELCallback (string result)
	{
	}
}

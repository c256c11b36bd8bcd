/*
 * Forwards game requests for login, scores, achievements, billing, ads, social posts and toasts to
 * a Java plugin class through Unity's Android bridge. Every public static method follows the same
 * path: it logs, builds a fresh AndroidJavaObject for the plugin class, logs again, then calls a
 * Java method by name with its arguments boxed in an object array. The private get helpers first
 * turn enum arguments into the integers or strings sent to Java. Only getLocale, isGuestUser and
 * getUserName hand a value back; the others return void, so Java method names and argument types
 * must match exactly or the bridge finds no method to call.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour only for the Start log; every member that callers use is static, so
/// no instance is needed to reach them.
/// </summary>
public class DRANORELUnityHook : MonoBehaviour
{
	/// <summary>
	/// Sent to Java by ordinal: FACEBOOK is 0 and TWITTER is 1. SUPPORT_COUNT follows them in the
	/// list, and getSocialType sends it as 0.
	/// </summary>
	public enum DRANORELSocialType {
		FACEBOOK,
		TWITTER,
		SUPPORT_COUNT
	};
	
	/// <summary>
	/// Ordinals run 0 to 4 in declaration order, from CREDIT_CARD to SUPPORT_ALL, and these numbers
	/// are what initBilling sends.
	/// </summary>
	public enum DRANORELBillingMethod {
		CREDIT_CARD,
		SHORT_MESSAGE,
		AY_DOLLARS,
		TCL_MAS,
		SUPPORT_ALL
	};
	
	/// <summary>
	/// Selects the string getCountryCode sends; unlike the other two enums, it is turned into text
	/// rather than an ordinal.
	/// </summary>
	public enum DRANORELRule {
		BILLING_COUNTRY_CODE_BY_IP,
		BILLING_COUNTRY_CODE_BY_IMSI,	
		SUPPORT_COUNT
	};
	
	/// <summary>
	/// Only logs when the component starts; no plugin object is created or kept here, because each
	/// method builds its own.
	/// </summary>
	void Start ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook start!!");
		
	}
	
	// Java alert dialog positions
	public const int NO_GRAVITY = 0;
	/// <summary>
	/// These match the values of Android's Gravity constants and pass unchanged as the gravity
	/// argument of the three-argument showToast.
	/// </summary>
	public const int LEFT = 3;
	public const int RIGHT = 5;
	public const int CENTER = 17;
	public const int TOP = 48;
	public const int BOTTOM = 80;
	
	// Toast duration
	public const int LENGTH_SHORT = 0;
	/// <summary>
	/// These match Android's Toast lengths, 0 for short and 1 for long; because duration is a plain
	/// int, other numbers pass the C# side unchecked.
	/// </summary>
	public const int LENGTH_LONG = 1;
	
	// DRANORELSocialType
	private static int getSocialType (DRANORELSocialType snstype)
	{
		
		// Each named type maps to its own ordinal, while SUPPORT_COUNT or any cast value outside
		// the enum falls to the default and becomes FACEBOOK, so -1 is never returned; for
		// example, (DRANORELSocialType)7 sends 0.
		int res = -1;
		switch (snstype) {
		case DRANORELSocialType.FACEBOOK:
			res = (int)DRANORELSocialType.FACEBOOK;
			break;
			
		case DRANORELSocialType.TWITTER:
			res = (int)DRANORELSocialType.TWITTER;
			break;
			
		default:
			res = (int)DRANORELSocialType.FACEBOOK;
			break;
		}
		
		return res;
	}
	
	// DRANORELBillingMethod
	private static int getPayMethod (DRANORELBillingMethod paymethod)
	{
		
		// Each named method, SUPPORT_ALL included, keeps its ordinal, so SHORT_MESSAGE gives 1 and
		// SUPPORT_ALL gives 4, while an out-of-range cast such as (DRANORELBillingMethod)9 becomes
		// CREDIT_CARD, 0, and -1 is never returned.
		int res = -1;
		switch (paymethod) {
		case DRANORELBillingMethod.CREDIT_CARD:
			res = (int)DRANORELBillingMethod.CREDIT_CARD;
			break;
			
		case DRANORELBillingMethod.SHORT_MESSAGE:
			res = (int)DRANORELBillingMethod.SHORT_MESSAGE;
			break;
			
		case DRANORELBillingMethod.AY_DOLLARS:
			res = (int)DRANORELBillingMethod.AY_DOLLARS;
			break;
			
		case DRANORELBillingMethod.TCL_MAS:
			res = (int)DRANORELBillingMethod.TCL_MAS;
			break;
			
		case DRANORELBillingMethod.SUPPORT_ALL:
			res = (int)DRANORELBillingMethod.SUPPORT_ALL;
			break;
			
		default:
			res = (int)DRANORELBillingMethod.CREDIT_CARD;
			break;
		}
		
		return res;
	}
	
	// DRANORELRule
	private static string getRule (DRANORELRule rule)
	{
		
		// BILLING_COUNTRY_CODE_BY_IP gives "COUNTRY_CODE_IP", while BY_IMSI, SUPPORT_COUNT and any
		// cast value all give "COUNTRY_CODE_IMSI", so res is always assigned before it is
		// returned.
		string res;
		switch (rule) {
		case DRANORELRule.BILLING_COUNTRY_CODE_BY_IP:
			res = "COUNTRY_CODE_IP";
			break;
			
		case DRANORELRule.BILLING_COUNTRY_CODE_BY_IMSI:
			res = "COUNTRY_CODE_IMSI";
			break;
			
		default:
			res = "COUNTRY_CODE_IMSI";
			break;
		}
		
		return res;
	}
	
	// show alert
	public static void showAlert (string title, string msg)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook showAlert!! msg:" + msg);
		// A new Java object is built on each call and no reference is kept on the C# side;
		// construction needs the plugin class in the Android build with a constructor that takes
		// no arguments.
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL showAlert!!");
		// The bridge matches the Java method by argument count and type, so title and msg must
		// stay in this order.
		androidPlugin.Call ("showAlert", new object[]{title,msg});
	}
	
	// show toast
	public static void showToast (string msg)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook showToast!! msg:" + msg);
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL showToast!!");
		// Sending only the text resolves to a one-argument Java showToast, which is distinct from
		// the three-argument one below.
		androidPlugin.Call ("showToast", new object[]{msg});
	}
	
	// show toast with given duration and gravity
	// LENGTH_SHORT or LENGTH_LONG   gravity
	public static void showToast (string msg, int duration, int gravity)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook showToast!! msg:" + msg + ",d:" + duration + ",g:" + gravity);
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL showToast!!");
		// duration and gravity are boxed ints, so the Java overload must take a String and two
		// ints; for example, showToast("Saved", LENGTH_LONG, BOTTOM) sends 1 and 80.
		androidPlugin.Call ("showToast", new object[]{msg,duration,gravity});
	}
	
	// AYInit
	public static void AYInit (string appSecret, string scriptObj)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook AYInit AUTO!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL AYInit!!");
		// The two-argument form sends no sandbox flag, so it needs a Java AYInit taking two
		// strings.
		androidPlugin.Call ("AYInit", new object[]{appSecret,scriptObj});
	}
	
	// AYInit with sandbox mode
	public static void AYInit (string appSecret, bool sandboxMode, string scriptObj)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook AYInit!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL AYInit!!");
		// The bool sits between the two strings, so the Java overload must take a String, a
		// boolean and a String in that order; any other order matches no method.
		androidPlugin.Call ("AYInit", new object[]{appSecret,sandboxMode,scriptObj});
	}
	
	// Login
	public static void login (DRANORELSocialType snstype)
	{	UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook login!! type:" + snstype);
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL login!!");
		// The enum goes through getSocialType, so Java receives an int: 0 or 1, with anything else
		// sent as 0.
		androidPlugin.Call ("login", new object[]{getSocialType(snstype)});
	}
	
	// logout
	public static void logout ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook logout!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL logout!!");
		// Called with no argument array, which matches a Java logout that takes no parameters.
		androidPlugin.Call ("logout");
	}
	
	// invite
	public static void invite (string title, string message, DRANORELSocialType snstype)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invite!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL invite!!");
		// The social type is sent as its integer ordinal, as login and the post calls send it.
		androidPlugin.Call ("invite", new object[]{title,message,getSocialType(snstype)});
	}
	
	// submit score
	public static void submitScore (string leaderboardId, long score)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook sumbitScore!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL sumbitScore!!");
		// score is a C# long and reaches Java as a long, so the Java method must take a long, not
		// an int; the name string is matched exactly and must keep its current spelling.
		androidPlugin.Call ("sumbitScore", new object[]{leaderboardId,score});
	}
	
	// launch leaderboard ui
	public static void launchLeaderboardUI (bool isAroundMe)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook launchLeaderboardUI!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL launchLeaderboardUI!!");
		// isAroundMe is boxed as a bool and reaches Java as a boolean.
		androidPlugin.Call ("launchLeaderboardUI", new object[]{isAroundMe});
	}
	
	// unlock achievement
	public static void unlockAchievement (string achievementId)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook unlockAchievement!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL unlockAchievement!!");
		// The id passes through as given; no check is made here, so an empty or unknown id is left
		// entirely to the Java side.
		androidPlugin.Call ("unlockAchievement", new object[]{achievementId});
	}
	
	// display achievement
	public static void displayAchievement (string achievementId)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook displayAchievement!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL displayAchievement!!");
		// Same argument shape as unlockAchievement; only the Java method name differs.
		androidPlugin.Call ("displayAchievement", new object[]{achievementId});
	}
	
	// launch achievement
	public static void launchAchievementUI ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook launchAchievementUI!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL launchAchievementUI!!");
		androidPlugin.Call ("launchAchievementUI");
	}
	
	// startBilling
	public static void startBilling (string sellingItemId, string virtualGoodsName)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook startBilling!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL startBilling!!");
		// The item id goes first and the goods name second; the method returns void, so the
		// purchase outcome is not handed back to the caller here.
		androidPlugin.Call ("startBilling", new object[]{sellingItemId,virtualGoodsName});
	}
	
	// launchRechargeUI
	public static void launchRechargeUI ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook launchRechargeUI!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL launchRechargeUI!!");
		androidPlugin.Call ("launchRechargeUI");
	}
	
	// launchMorepageUI
	public static void launchMorepageUI ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook launchMorepageUI!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL launchMorepageUI!!");
		androidPlugin.Call ("launchMorepageUI");
	}
	
	// launchInterstitialAd
	public static void launchInterstitialAd ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook launchInterstitialAd!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL launchInterstitialAd!!");
		androidPlugin.Call ("launchInterstitialAd");
	}
	
	// launchBannerAd
	public static void launchBannerAd ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook launchBannerAd!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL launchBannerAd!!");
		// launchBannerAd and hideBannerAd each build their own plugin object, so no banner state
		// is kept on the C# side between the two calls.
		androidPlugin.Call ("launchBannerAd");
	}
	
	// hideBannerAd
	public static void hideBannerAd ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook hideBannerAd!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL hideBannerAd!!");
		androidPlugin.Call ("hideBannerAd");
	}
	
	// checkItemIdValid
	public static void checkItemIdValid (string sellingItemID)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook checkItemIdValid!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL checkItemIdValid!!");
		// Returns void, so the validity result is not given back by this method.
		androidPlugin.Call ("checkItemIdValid", new object[]{sellingItemID});
	}
	
	// billingHistory
	public static void billingHistory (string virtualGoods, int startIdx, int count)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook billingHistory!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL billingHistory!!");
		// startIdx and count go to Java as ints and are not checked here, so zero or negative
		// values pass through unchanged; for example, (goods, 0, 10) sends 0 and 10.
		androidPlugin.Call ("billingHistory", new object[]{virtualGoods,startIdx,count});
	}
	
	// initBilling
	public static void initBilling (DRANORELBillingMethod payMethod)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook initBilling!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL initBilling!!");
		// The enum is sent as its ordinal through getPayMethod, so SHORT_MESSAGE sends 1 and
		// SUPPORT_ALL sends 4.
		androidPlugin.Call ("initBilling", new object[]{getPayMethod(payMethod)});
	}
	
	// exitBilling
	public static void exitBilling ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook exitBilling!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL exitBilling!!");
		androidPlugin.Call ("exitBilling");
	}
	
	// showHookUI
	public static void showHookUI ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook showHookUI!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL showHookUI!!");
		androidPlugin.Call ("showHookUI");
	}
	
	// hideHookUI
	public static void hideHookUI ()
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook hideHookUI!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL hideHookUI!!");
		androidPlugin.Call ("hideHookUI");
	}
	
	// post image message
	// use byte[]
	public static void postImage (string message, byte[] image, DRANORELSocialType snstype)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook postImage!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL postImage!!");
		// image reaches Java as a byte array argument, and no image encoding is done here, so the
		// caller supplies the bytes in final form; the social type follows as its ordinal.
		androidPlugin.Call ("postImage", new object[]{message,image,getSocialType(snstype)});
	}
	
	// post text
	public static void postText (string message, string link, string description, DRANORELSocialType snstype)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook postText!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL postText!!");
		// The four arguments go as message, link, description and social ordinal, so the Java
		// postText must take three strings followed by an int.
		androidPlugin.Call ("postText", new object[]{message,link,description,getSocialType(snstype)});
	}
	
	// get country code
	public static void getCountryCode (DRANORELRule rule)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook getCountryCode!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL getCountryCode!!");
		// Sends the rule as a string from getRule, not an ordinal, unlike the other enum
		// arguments; the method returns void, so no country code comes back from this call.
		androidPlugin.Call ("getCountryCode", new object[]{getRule(rule)});
	}
	
	// get locale info
	public static string getLocale ()
	{
		
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook getLocale!!");
		// Reads the default locale straight from java.util.Locale rather than through the plugin,
		// so this method does not need the plugin class.
		AndroidJavaClass androidClass = new AndroidJavaClass ("java.util.Locale");
		AndroidJavaObject localeObj = androidClass.CallStatic<AndroidJavaObject> ("getDefault");
		// Locale.toString joins language and country with an underscore, for example "en_US", or
		// gives just "en" when no country is set.
		string res = localeObj.Call<string> ("toString");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL getLocale: " + res);
		return res;
	}
	
	// isGuestUser
	public static bool isGuestUser ()
	{
		
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook isGuestUser!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		// Unlike most methods here, the result comes back synchronously as the return value of
		// Call<bool>, and it is logged before being returned.
		bool res = androidPlugin.Call<bool> ("isGuestUser");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL isGuestUser: " + res);
		return res;
	}
	
	// getUserName
	public static string getUserName ()
	{
		
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook getUserName!!");
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		// Also synchronous: the Java string is returned through Call<string> and logged before
		// being returned.
		string res = androidPlugin.Call<string> ("getUserName");
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL getUserName: " + res);
		return res;
	}
	
	
	// loadScore
	public static void loadScore (string leaderboardId)
	{
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook loadScore:" + leaderboardId);
		AndroidJavaObject androidPlugin = new AndroidJavaObject ("com.rolltech.dranorel.unity.DRANORELUnityPlugin");
		// Nothing is returned here. DRANORELScript.loginCB requests two boards back to back, and
		// its loadScoreCB assigns GeneralScore and BossScore by the order the answers arrive, not
		// by board id.
		androidPlugin.Call ("loadScore", new object[]{leaderboardId});
		UnityEngine.Debug.Log ("[Unity][DRANORELUnityHook][dranorel] DRANORELUnityHook invoke DRANOREL loadScore");
	}
	
}

using System;
using System.IO;
using Xunit;

public class PluginTests {
	// Job 14: each public call of the hook reaches the Java plugin by its Java name, with the
	// social type and billing method as ints and the rule as its string.
	[Fact]
	public void EveryCallReachesThePluginWithConvertedArguments () {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		DRANORELUnityHook.login (DRANORELUnityHook.DRANORELSocialType.TWITTER);
		DRANORELUnityHook.submitScore ("LOm89Qi1ZASJX", 500);
		DRANORELUnityHook.initBilling (DRANORELUnityHook.DRANORELBillingMethod.AY_DOLLARS);
		DRANORELUnityHook.getCountryCode (DRANORELUnityHook.DRANORELRule.BILLING_COUNTRY_CODE_BY_IP);
		DRANORELUnityHook.postText ("message", "link", "description", DRANORELUnityHook.DRANORELSocialType.SUPPORT_COUNT);
		DRANORELUnityHook.showToast ("hello", DRANORELUnityHook.LENGTH_LONG, DRANORELUnityHook.BOTTOM);
		string plugin = "java: com.rolltech.dranorel.unity.DRANORELUnityPlugin.";
		Assert.Contains (plugin + "login(1)", output.ToString ());
		Assert.Contains (plugin + "sumbitScore(LOm89Qi1ZASJX, 500)", output.ToString ());
		Assert.Contains (plugin + "initBilling(2)", output.ToString ());
		Assert.Contains (plugin + "getCountryCode(COUNTRY_CODE_IP)", output.ToString ());
		Assert.Contains (plugin + "postText(message, link, description, 0)", output.ToString ());
		Assert.Contains (plugin + "showToast(hello, 1, 80)", output.ToString ());
	}
}

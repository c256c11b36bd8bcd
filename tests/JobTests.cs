/*
 * These tests play the whole game as a user would. Each one builds a Scene from save text, a
 * locale, a signed-in user or the offline flag. It drives the scene with player-loop commands such
 * as wait, tap and key. It then checks the plugin calls printed to the output, the labels and
 * textures that Show returns from the last drawn frame, and the shared statics of GameSettings and
 * Game. Scene.Returning supplies the save of a player who has played before, and further key=value
 * lines are appended to it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Unity_GUI;
using Xunit;

/// <summary>
/// One test for each job of the game, run the way a user runs it.
/// </summary>
public class JobTests {
	private const string Plugin = Scene.Plugin;

	[Fact]
	public void LaunchReadsTheSavePushesItAndTakesTheLanguage () {
		// Look2=1 marks achievement 2 as unlocked. At launch only unlocked achievements are
		// pushed, so APjrBfxkvtUWIib appears below and AhyAZK7uvJR6WdA, which belongs to Look0,
		// does not.
		Scene scene = new Scene (Scene.Returning () + "highScore=1234\nbossScore=567\nLook2=1\n", locale: "zh_TW");
		string output = scene.Output.ToString ();
		Assert.Contains (Plugin + "AYInit(YOUR_APP_SECRET, Main Camera)", output);
		Assert.Contains (Plugin + "loadScore(LOm89Qi1ZASJX)", output);
		Assert.Contains (Plugin + "loadScore(Lgs8ZkvVAmPZ9)", output);
		Assert.Contains (Plugin + "showHookUI()", output);
		Assert.Contains (Plugin + "launchBannerAd()", output);
		Assert.Contains (Plugin + "unlockAchievement(APjrBfxkvtUWIib)", output);
		Assert.DoesNotContain (Plugin + "unlockAchievement(AhyAZK7uvJR6WdA)", output);
		// The saved best scores are submitted under the plugin's own method name, sumbitScore, so
		// the checks match that spelling.
		Assert.Contains (Plugin + "sumbitScore(LOm89Qi1ZASJX, 1234)", output);
		Assert.Contains (Plugin + "sumbitScore(Lgs8ZkvVAmPZ9, 567)", output);
		// Menu.day takes today's day of the month at launch.
		Assert.Equal (new[] { 1234, 567, DateTime.Now.Day }, new[] { GameSettings.GeneralScore, GameSettings.BossScore, Menu.day });
		Assert.True (GameSettings.NoFirstPlay && GameSettings.IsUnlocked[2] && !GameSettings.IsUnlocked[0]);
		Assert.Equal (SupportLanguage.Chinese_TW, GameSettings.Language);
		// The Chinese locales set the menu font to 63, while English leaves it at the GUIStyle
		// default of 0.
		Assert.Equal (63, scene.Menu.guiStyle2.fontSize);
	}

	[Fact]
	public void FirstRunIntroScrollsAndSkipsOnlyAfter720Units () {
		Scene scene = new Scene ();
		// A tap after 6 seconds does not skip the intro, and the cartoon is still drawn partly
		// scrolled. Only after about 12.1 seconds in all does the toast invite a tap, and that tap
		// removes the cartoon.
		scene.Do ("wait 6", "tap 640 360");
		Assert.Contains ("texture t2dCartoon at (0, -36", scene.Show ());
		scene.Do ("wait 6.1");
		Assert.Contains (Plugin + "showToast(Tap the screen to go on, 1, 81)", scene.Output.ToString ());
		scene.Do ("tap 640 360");
		Assert.DoesNotContain ("t2dCartoon", scene.Show ());
	}

	[Fact]
	public void MenuShowsBothModesTheirBestScoresAndTheAboutPanel () {
		Scene scene = new Scene (Scene.Returning () + "highScore=300\nbossScore=400\n", user: "Amy");
		scene.ToMenu ();
		string menu = scene.Show ();
		Assert.Contains ("texture t2dNormal", menu);
		Assert.Contains ("texture t2dBoss", menu);
		Assert.Contains ("label \"Normal\"", menu);
		Assert.Contains ("label \"Boss\"", menu);
		Assert.Contains ("label \"Normal : 300\"", menu);
		Assert.Contains ("label \"Boss : 400\"", menu);
		// The tap at (1180, 400) opens the about panel and the tap at (640, 520) closes it. Tap
		// positions are pixels from the top left.
		scene.Do ("tap 1180 400");
		Assert.Contains ("label \"Version Number : 1.0.2\"", scene.Show ());
		scene.Do ("tap 640 520");
		Assert.DoesNotContain ("t2dAboutPanel", scene.Show ());
	}

	[Fact]
	public void GuestHelpDialogShowsOnceAndItsOkAsksForSignInOnAFirstRun () {
		Scene scene = new Scene ();
		// The 12.1 seconds let the intro finish on a first run with no user, so the guest help
		// dialog follows the tap.
		scene.Do ("wait 12.1", "tap 640 360", "wait 0.1");
		Assert.Contains ("label \"You are playing as a guest.", scene.Show ());
		// On a first run the help dialog's OK at (665, 530) asks for sign-in with type 0. A
		// returning guest gets no login from the same button.
		scene.Do ("tap 665 530", "wait 0.5");
		Assert.Contains (Plugin + "login(0)", scene.Output.ToString ());
		Assert.DoesNotContain ("Exception", scene.Output.ToString ());
		Assert.DoesNotContain ("t2dAYHelp", scene.Show ());
		Assert.Equal (DialogState.Resume, GameSettings.DialogState);
	}

	[Fact]
	public void GuestBackAfterMoreThanFourteenDaysGetsTheSocialDialogAndItsOkSignsIn () {
		// A guest last seen 20 days ago, more than the fourteen allowed, gets the Welcome Back
		// dialog, and its OK at (640, 470) calls login(0).
		Scene scene = new Scene (Scene.Returning (20));
		scene.Do ("tap 640 360", "wait 0.5");
		Assert.Contains ("label \"Welcome Back!\"", scene.Show ());
		scene.Do ("tap 640 470", "wait 1");
		Assert.Contains (Plugin + "login(0)", scene.Output.ToString ());
		Assert.DoesNotContain ("Welcome Back!", scene.Show ());
		Assert.Equal (DialogState.Resume, GameSettings.DialogState);
	}

	[Fact]
	public void BackOnTheMenuShowsAToastThenQuits () {
		Scene scene = new Scene (Scene.Returning (), user: "Amy");
		scene.ToMenu ();
		// Do gives the result of the last command, which is true while the run goes on. The first
		// Back only shows the toast, and the second ends the run.
		Assert.True (scene.Do ("key Escape"));
		Assert.Contains (Plugin + "showToast(Press Back again to quit, 1, 81)", scene.Output.ToString ());
		Assert.False (scene.Do ("key Escape"));
	}

	[Fact]
	public void NormalGameMolesRiseATapScoresAndTheTimerEndsIt () {
		Scene scene = new Scene (Scene.Returning (), user: "Amy");
		scene.ToMenu ();
		// The tap at (162, 510) picks Normal mode, which first shows its help texture.
		scene.Do ("tap 162 510", "wait 1.5");
		Assert.Contains ("texture t2dHelpNormal", scene.Show ());
		scene.StartGame (GameMode.General);
		Mole mole = null;
		// The loop waits for up to 600 steps of 0.02 seconds for a mole past the first seven to
		// reach Top. The mole is then forced to General so that the hit is worth 30 points.
		for (int frame = 0; mole == null && frame < 600; frame++) {
			scene.Do ("wait 0.02");
			mole = scene.Game.mole.Skip (7).FirstOrDefault (m => m.MoleState == MoleState.Top);
		}
		mole.MoleType = MoleType.General;
		scene.Tap (mole);
		scene.Do ("wait 0.6");
		Assert.Equal (MoleState.HurtDown, mole.MoleState);
		Assert.Equal (30, scene.Game.score);
		Assert.Contains ("label \"30\" at (1085", scene.Show ());
		// Sixty more seconds run out the Normal timer.
		scene.Do ("wait 60");
		Assert.Equal (GameState.Over, GameSettings.GameState);
	}

	[Fact]
	public void BossGameBossTakesThreeTapsFor200 () {
		Scene scene = Scene.Playing (GameMode.Boss);
		Assert.Equal (GameMode.Boss, GameSettings.GameMode);
		// Boss mode starts with 3 lives.
		Assert.Equal (3, Game.life);
		Mole boss = scene.Up (MoleType.Boss);
		scene.Tap (boss);
		scene.Tap (boss);
		scene.Tap (boss);
		scene.Do ("wait 1");
		// The first two taps only move the boss through its stages, and the third one scores 200.
		Assert.Equal (200, scene.Game.score);
	}

	[Fact]
	public void PauseResumesReplaysAndQuitsToTheMenu () {
		Scene scene = Scene.Playing (GameMode.General);
		scene.Do ("key Escape", "wait 1");
		Assert.Contains ("label \"Resume\"", scene.Show ());
		// The tap at (630, 240) is Resume. The tap at (1180, 620) opens the pause panel, and the
		// taps at (630, 365) and (630, 490) are Replay and Menu.
		scene.Do ("tap 630 240");
		// The panel slides back out before play goes on.
		Assert.Equal (GameState.Pause, GameSettings.GameState);
		scene.Do ("wait 1");
		Assert.Equal (GameState.Playing, GameSettings.GameState);
		// The 90 points plus a hit of 30 would give 120, but Replay brings the score back to 0 and
		// Game.time to 3.
		scene.Game.score = 90;
		scene.Tap (scene.Up (MoleType.General));
		scene.Do ("tap 1180 620", "wait 1", "tap 630 365", "wait 1");
		Assert.Equal (new[] { 0, 3 }, new[] { scene.Game.score, scene.Game.time });
		Assert.Equal (GameState.Init, GameSettings.GameState);
		// The new game starts from nothing: the hit's points still to count are gone too.
		scene.Do ("wait 3.2");
		Assert.Equal (0, scene.Game.score);
		scene.Do ("tap 1180 620", "wait 1", "tap 630 490", "wait 1.5");
		Assert.Equal (ScreenState.Menu, GameSettings.CurrentScreen);
	}

	[Fact]
	public void GameOverKeepsSavesSubmitsAndPostsTheBestScore () {
		Scene scene = Scene.Playing (GameMode.General);
		// Starting from 90, the hit makes 120. Setting generalTime to 0 ends the game while those
		// points are still being counted.
		scene.Game.score = 90;
		// A hit just before the time runs out: its 30 points count.
		scene.Tap (scene.Up (MoleType.General));
		Game.generalTime = 0;
		scene.Do ("wait 0.5");
		Assert.Equal (GameState.Over, GameSettings.GameState);
		string output = scene.Output.ToString ();
		Assert.Contains (Plugin + "sumbitScore(LOm89Qi1ZASJX, 120)", output);
		// The score of 120 beats the empty best, so achievement 0 (the new Normal best) is
		// unlocked. The post joins the user's name with strings 26 and 27.
		Assert.Contains (Plugin + "unlockAchievement(AhyAZK7uvJR6WdA)", output);
		Assert.Contains (Plugin + "postText(Amy just whacked 120 points of moles!, ", output);
		Assert.Contains ("highScore=120", File.ReadAllText (scene.Prefs));
		Assert.Contains ("label \"New Normal best score!\"", scene.Show ());
		// The first tap closes the best-score dialog, and the tap at (640, 480) on the game-over
		// screen goes back to the menu, which shows the new best.
		scene.Do ("tap 640 470", "wait 2", "tap 640 480", "wait 1.5");
		Assert.Contains ("label \"Normal : 120\"", scene.Show ());
	}

	[Fact]
	public void PauseAndQuitSaveAndTheNextLaunchReadsItBack () {
		Scene scene = new Scene ();
		GameSettings.GeneralScore = 300;
		GameSettings.IsUnlocked[5] = true;
		// The pause command sends OnApplicationPause true and then false, and it saves. Quit saves
		// again, so the BossScore set after the pause also reaches the next launch.
		scene.Do ("pause");
		Assert.Contains ("highScore=300", File.ReadAllText (scene.Prefs));
		GameSettings.BossScore = 800;
		Assert.False (scene.Do ("quit"));
		scene.Launch ();
		Assert.Equal (new[] { 300, 800 }, new[] { GameSettings.GeneralScore, GameSettings.BossScore });
		Assert.True (GameSettings.IsUnlocked[5] && GameSettings.NoFirstPlay);
	}

	[Fact]
	public void EveryThirdGameStartedShowsAnInterstitialAd () {
		Scene scene = new Scene (Scene.Returning (), user: "Amy");
		scene.ToMenu ();
		for (int game = 1; game <= 3; game++) {
			// Each round starts a Normal game, pauses it with Back and goes to the menu. Only the
			// third round shows an interstitial ad.
			scene.Do ("tap 162 510", "wait 1.5", "key Escape", "wait 1", "tap 630 490", "wait 1.5");
			Assert.Equal (game == 3 ? 1 : 0, Regex.Matches (scene.Output.ToString (), "launchInterstitialAd\\(\\)").Count);
		}
	}

	[Fact]
	public void SignInReloadsBothBestScoresFromTheLeaderboards () {
		Scene scene = new Scene ();
		// A successful sign-in loads the boss leaderboard again, two loads in all with the one at
		// launch. The two answers fill the General score and then the Boss score, in that order.
		scene.Do ("send loginCB true", "send loadScoreCB 12,345X", "send loadScoreCB 1,234X");
		Assert.Equal (2, Regex.Matches (scene.Output.ToString (), "loadScore\\(Lgs8ZkvVAmPZ9\\)").Count);
		Assert.Equal (new[] { 12345, 1234 }, new[] { GameSettings.GeneralScore, GameSettings.BossScore });
	}

	[Fact]
	public void EveryHookCallReachesThePluginWithConvertedArguments () {
		Scene scene = new Scene ();
		// The hook turns enum values into plugin arguments: TWITTER gives 1, AY_DOLLARS gives 2,
		// the IP rule gives the text COUNTRY_CODE_IP, SUPPORT_COUNT gives 0 and BOTTOM gives 80.
		DRANORELUnityHook.login (DRANORELUnityHook.DRANORELSocialType.TWITTER);
		DRANORELUnityHook.invite ("title", "message", DRANORELUnityHook.DRANORELSocialType.TWITTER);
		DRANORELUnityHook.submitScore ("LOm89Qi1ZASJX", 500);
		DRANORELUnityHook.initBilling (DRANORELUnityHook.DRANORELBillingMethod.AY_DOLLARS);
		DRANORELUnityHook.getCountryCode (DRANORELUnityHook.DRANORELRule.BILLING_COUNTRY_CODE_BY_IP);
		DRANORELUnityHook.postText ("message", "link", "description", DRANORELUnityHook.DRANORELSocialType.SUPPORT_COUNT);
		DRANORELUnityHook.showToast ("hello", DRANORELUnityHook.LENGTH_LONG, DRANORELUnityHook.BOTTOM);
		string output = scene.Output.ToString ();
		Assert.Contains (Plugin + "login(1)", output);
		Assert.Contains (Plugin + "invite(title, message, 1)", output);
		Assert.Contains (Plugin + "sumbitScore(LOm89Qi1ZASJX, 500)", output);
		Assert.Contains (Plugin + "initBilling(2)", output);
		Assert.Contains (Plugin + "getCountryCode(COUNTRY_CODE_IP)", output);
		Assert.Contains (Plugin + "postText(message, link, description, 0)", output);
		Assert.Contains (Plugin + "showToast(hello, 1, 80)", output);
	}

	[Fact]
	public void AHitVibratesAndPlaysItsSound () {
		Scene scene = Scene.Playing (GameMode.General);
		scene.Tap (scene.Up (MoleType.Cute));
		// A hit on a Cute mole vibrates for 350 ms and plays the scream sound.
		Assert.Contains ("java: android.os.Vibrator.vibrate(350)", scene.Output.ToString ());
		Assert.True (scene.Game.ScreamsAudio.isPlaying);
	}
}

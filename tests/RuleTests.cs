/*
 * These tests pin the rules under the jobs, mostly through Theory rows. They cover how the locale
 * picks the language, offline and away-time gates, the countdown, what each mole type is worth,
 * the hit window, boss stages, achievement thresholds, dialog closing, the game-over delay and the
 * parsing of leaderboard answers. Each test starts from a fresh Scene and checks the GameSettings
 * and Game statics or the printed plugin calls.
 */
using System.Linq;
using Unity_GUI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests {
	private const string Plugin = Scene.Plugin;

	/// <summary>
	/// An empty locale reaches the game as no locale at all. It falls back to English, as any
	/// unknown locale such as fr_FR does, and the font size stays 0.
	/// </summary>
	[Theory]
	[InlineData ("zh_CN", SupportLanguage.Chinese_CN, 63)]
	[InlineData ("fr_FR", SupportLanguage.English, 0)]
	[InlineData ("", SupportLanguage.English, 0)]
	public void LocaleSetsTheLanguageAndAnyOtherOrNoneIsEnglish (string locale, SupportLanguage language, int fontSize) {
		Scene scene = new Scene (locale: locale);
		Assert.Equal (language, GameSettings.Language);
		Assert.Equal (fontSize, scene.Menu.guiStyle2.fontSize);
	}

	[Fact]
	public void OfflineLaunchPushesNothing () {
		// Offline, nothing is pushed even when an achievement is saved and the player has been
		// away 20 days, and the social dialog is not queued.
		Scene scene = new Scene (Scene.Returning (20) + "Look0=1\n", offline: true);
		Assert.DoesNotContain ("unlockAchievement", scene.Output.ToString ());
		Assert.DoesNotContain ("sumbitScore", scene.Output.ToString ());
		Assert.Equal (ShowStep.None, Menu.isShowSocial);
	}

	/// <summary>
	/// The dialog needs a guest who has been away for more than 14 days. At exactly 14 days, or
	/// with a signed-in user, it stays at None.
	/// </summary>
	[Theory]
	[InlineData (14, null)]
	[InlineData (20, "Amy")]
	public void SocialDialogWaitsForAGuestAwayForMoreThanFourteenDays (int daysAgo, string user) {
		new Scene (Scene.Returning (daysAgo), user: user);
		Assert.Equal (ShowStep.None, Menu.isShowSocial);
	}

	[Fact]
	public void ReturningGuestSkipsTheIntroAtOnceWithBackAndHelpOkDoesNotSignIn () {
		Scene scene = new Scene (Scene.Returning ());
		// Back skips the intro at once for a returning player. The help dialog's OK then closes it
		// without signing in.
		scene.Do ("key Escape", "wait 0.1");
		Assert.Contains (Plugin + "showToast(Tap the screen to go on, 1, 81)", scene.Output.ToString ());
		Assert.Contains ("label \"You are playing as a guest.", scene.Show ());
		scene.Do ("tap 665 530", "wait 0.1");
		Assert.DoesNotContain ("login", scene.Output.ToString ());
		Assert.Equal (DialogState.Resume, GameSettings.DialogState);
	}

	[Fact]
	public void CountdownHoldsPlayForThreeSeconds () {
		Scene scene = new Scene (Scene.Returning (), user: "Amy");
		scene.ToMenu ();
		// The tap at (675, 535) starts play from the help screen. At 2.9 seconds the countdown
		// still holds the Init state and no mole has moved, and by 3.1 seconds play has begun.
		scene.Do ("tap 162 510", "wait 1.5", "tap 675 535", "wait 2.9");
		Assert.Equal (GameState.Init, GameSettings.GameState);
		Assert.All (scene.Game.mole, mole => Assert.Equal (MoleState.None, mole.MoleState));
		scene.Do ("wait 0.2");
		Assert.Equal (GameState.Playing, GameSettings.GameState);
	}

	[Theory]
	[InlineData (MoleType.General, 30, 0, 0)]
	[InlineData (MoleType.General2, 50, 0, 0)]
	[InlineData (MoleType.AddTime, 0, 5, 0)]
	[InlineData (MoleType.Cute, 0, 0, -1)]
	public void EachKindOfMoleScoresAddsTimeOrCostsALife (MoleType type, int points, int seconds, int lives) {
		Scene scene = Scene.Playing (GameMode.General);
		int time = Game.generalTime, life = Game.life;
		scene.Game.intervalTimer = 0;
		scene.Tap (scene.Up (type));
		scene.Do ("wait 0.5");
		Assert.Equal (new[] { points, time + seconds, life + lives }, new[] { scene.Game.score, Game.generalTime, Game.life });
	}

	[Fact]
	public void MoleIsHitOnlyInsideItsWindowAndOnlyOnce () {
		Scene scene = Scene.Playing (GameMode.General);
		Mole mole = scene.Up (MoleType.General);
		// A mole already sinking with MoveValue 121 is outside its hit window, so the tap misses
		// it. Of the three taps only one counts, for 30 points.
		mole.MoleState = MoleState.MoveDown;
		mole.MoveValue = 121;
		scene.Tap (mole);
		Assert.NotEqual (MoleState.Hurt, mole.MoleState);
		scene.Tap (scene.Up (MoleType.General));
		scene.Tap (mole);
		scene.Do ("wait 1");
		Assert.Equal (30, scene.Game.score);
	}

	[Fact]
	public void MiddleRowMoleSinksToItsRowDepth () {
		Scene scene = Scene.Playing (GameMode.General);
		// Mole 5, in the middle row, sinks from 140 and stops at 145 within three frames instead
		// of going further down.
		Mole mole = scene.Game.mole[5];
		mole.MoleState = MoleState.MoveDown;
		mole.MoveValue = 140;
		scene.Do ("wait 0.05");
		Assert.Equal (145, mole.MoveValue);
	}

	[Fact]
	public void LastLifeLostEndsTheGame () {
		Scene scene = Scene.Playing (GameMode.General);
		// With one life, the Cute hit ends the game. The 30 points of the General hit just before
		// it are still submitted.
		Game.life = 1;
		scene.Tap (scene.Up (MoleType.General));
		scene.Tap (scene.Up (MoleType.Cute));
		scene.Do ("wait 0.1");
		Assert.Equal (GameState.Over, GameSettings.GameState);
		// The hit's points, still being counted up, are in the final and the best score.
		Assert.Contains (Plugin + "sumbitScore(LOm89Qi1ZASJX, 30)", scene.Output.ToString ());
	}

	[Fact]
	public void BossGoesThroughThreeStagesAndOneThatEscapesCostsALife () {
		Scene scene = Scene.Playing (GameMode.Boss);
		Mole boss = scene.Up (MoleType.Boss);
		// Two taps take the boss to its second stage without hurting it, and a third takes it to
		// the third. The vibrations grow from 50 to 150 to 250 ms in that order.
		scene.Tap (boss);
		scene.Tap (boss);
		Assert.Equal (BossState.Second, boss.BossState);
		Assert.NotEqual (MoleState.Hurt, boss.MoleState);
		scene.Tap (boss);
		Assert.Equal (BossState.Third, boss.BossState);
		string output = scene.Output.ToString ();
		Assert.True (output.IndexOf ("vibrate(50)") < output.IndexOf ("vibrate(150)") && output.IndexOf ("vibrate(150)") < output.IndexOf ("vibrate(250)"));
		// Every mole is cleared so that only the escaping boss can cost a life. A first-stage boss
		// sinking from 165 escapes within 0.1 seconds, costs one life and has its stage reset to
		// None.
		foreach (Mole mole in scene.Game.mole)
			mole.MoleState = MoleState.None;
		int life = Game.life;
		Mole escaping = scene.Game.mole[9];
		escaping.MoleType = MoleType.Boss;
		escaping.BossState = BossState.First;
		escaping.MoleState = MoleState.MoveDown;
		escaping.MoveValue = 165;
		scene.Do ("wait 0.1");
		Assert.Equal (life - 1, Game.life);
		Assert.Equal (BossState.None, escaping.BossState);
	}

	/// <summary>
	/// A Normal score of 3600 unlocks 0 to 2 (the new best and the marks over 2000 and 3500) but
	/// not 5000. A Boss score of 8500 unlocks 4 to 6. Each unlock queues one dialog.
	/// </summary>
	[Theory]
	[InlineData (GameMode.General, 3600, new[] { 0, 1, 2 }, new[] { "AhyAZK7uvJR6WdA", "A6Z1mOZfRDEcDT9", "APjrBfxkvtUWIib" })]
	[InlineData (GameMode.Boss, 8500, new[] { 4, 5, 6 }, new[] { "AUkkp2JbI4omshP", "AoV3X3MY0KLaNDY", "ALucFkcNMrHI2Qd" })]
	public void ScoreThresholdsUnlockTheirAchievementsOnce (GameMode mode, int score, int[] locks, string[] achievements) {
		Scene scene = new Scene (Scene.Returning (), user: "Amy");
		scene.ToMenu ();
		scene.StartGame (mode);
		scene.Game.score = score;
		// Setting life to 0 ends the game on the next frame with the given score.
		Game.life = 0;
		scene.Do ("wait 0.1");
		Assert.Equal (locks, Enumerable.Range (0, 8).Where (i => GameSettings.IsUnlocked[i]));
		Assert.Equal (locks.Length, Game.dialogs.Count);
		foreach (string achievement in achievements)
			Assert.Contains (Plugin + "unlockAchievement(" + achievement + ")", scene.Output.ToString ());
	}

	[Fact]
	public void BackOnAGameDialogClosesItAndTheGameOverScreenStillAnswers () {
		Scene scene = Scene.Playing (GameMode.General);
		scene.Game.score = 2100;
		Game.life = 0;
		// A score of 2100 queues two dialogs. Back closes one and the tap at (640, 470) closes the
		// other, after which the game-over screen still takes its tap back to the menu.
		scene.Do ("wait 0.5", "key Escape", "wait 0.5", "tap 640 470", "wait 1");
		Assert.Empty (Game.dialogs);
		Assert.Equal (DialogState.Resume, GameSettings.DialogState);
		scene.Do ("wait 1", "tap 640 480", "wait 1.5");
		Assert.Equal (ScreenState.Menu, GameSettings.CurrentScreen);
	}

	[Fact]
	public void GameOverScreenIgnoresTapsForASecondThenPlaysAgainOrGoesBack () {
		Scene scene = Scene.Playing (GameMode.General, "highScore=500\n");
		Game.generalTime = 0;
		// A tap within the first second of the game-over screen is ignored. A later tap plays
		// again and opens the help screen, and on a second game over Back goes to the menu.
		scene.Do ("wait 0.1", "tap 640 360");
		Assert.Equal (GameState.Over, GameSettings.GameState);
		scene.Do ("wait 1", "tap 640 360");
		Assert.Equal (GameState.Help, GameSettings.GameState);
		scene.Do ("tap 675 535", "wait 3.2");
		Game.generalTime = 0;
		scene.Do ("wait 0.1", "key Escape");
		Assert.Equal (ScreenState.Menu, GameSettings.CurrentScreen);
	}

	/// <summary>
	/// The comma separators and the trailing X are dropped from each answer. For example,
	/// "123,456X" gives 123456 and "999X" gives 999.
	/// </summary>
	[Theory]
	[InlineData ("1,234X", 1234)]
	[InlineData ("12,345X", 12345)]
	[InlineData ("123,456X", 123456)]
	[InlineData ("999X", 999)]
	[InlineData ("12,345", 12345)]
	[InlineData ("1,234", 1234)]
	public void LeaderboardScoreDropsItsSeparatorAndSuffix (string answer, int score) {
		new Scene ().Do ("send loginCB true", "send loadScoreCB " + answer);
		Assert.Equal (score, GameSettings.GeneralScore);
	}

	[Fact]
	public void StatusAndOfflineAnswersAreIgnored () {
		new Scene (offline: true).Do ("send loadScoreCB 12,345X");
		Assert.Equal (0, GameSettings.GeneralScore);
		Scene scene = new Scene ();
		scene.Do ("send loginCB false", "send loadScoreCB true", "send loadScoreCB false");
		Assert.Equal (new[] { 0, 0 }, new[] { GameSettings.GeneralScore, GameSettings.ScoreSlot });
		Assert.DoesNotContain ("Exception", scene.Output.ToString ());
	}
}

using UnityEngine;
using Unity_GUI;
/// <summary>
/// Settings and state shared by every part of the game: the 1280x720 design size, the current
/// screen, mode and scores, the game's text in each language and the mole tables.
/// </summary>
public class GameSettings {
	public const int ScreenWidth = 1280;
	public const int ScreenHeight = 720;
	public static Vector3 ScreenScale;
	public static ScreenState CurrentScreen;
	public static GameMode GameMode;
	public static GameState GameState;
	public static DialogState DialogState;
	public static SupportLanguage Language;
	public static int GeneralScore;
	public static int BossScore;
	public static int PlayGameNumber;
	// The slot of TempScore that the next leaderboard answer fills.
	public static int ScoreSlot;
	public static bool NoFirstPlay;
	// One flag for each achievement, saved as Look0 to Look7.
	public static bool[] IsUnlocked = new bool[8];
	public static string[] TempScore = new string[2];
	public static string[,] GameString;
	// 100 MoleType values each, picked by Random.Next(0, 100); only boss mode holds Boss.
	public static int[] GeneralProbability = Table (10, 55, 20, 15, 0);
	public static int[] BossProbability = Table (5, 25, 15, 10, 45);

	/// <summary>
	/// Fills GameString, indexed by language (English, Chinese_CN, Chinese_TW) and string number.
	/// </summary>
	public static void InitGameString () {
		GameString = new string[,] {
			{ "Replay", "Resume", "Play Again", "Score :", "Welcome Back!", "Normal", "Boss", "Pause", "OK", "Menu",
			  "Start", "Achievement", "", "", "New Normal best score!", "Normal score over 2000!",
			  "Normal score over 3500!", "Normal score over 5000!", "New Boss best score!", "Boss score over 4000!",
			  "Boss score over 8000!", "Boss score over 12000!", "Sign in to keep your scores\nand play with your friends!",
			  "You are playing as a guest.\nSign in to put your scores\non the leaderboard.", "Press Back again to quit",
			  "Tap the screen to go on", " just whacked ", " points of moles!", "Come and beat ", "'s best score!" },
			{ "重玩", "继续", "再玩一次", "分数：", "欢迎回来！", "普通模式", "首领模式", "暂停", "确定", "主菜单",
			  "开始", "成就", "", "", "普通模式新纪录！", "普通模式超过2000分！",
			  "普通模式超过3500分！", "普通模式超过5000分！", "首领模式新纪录！", "首领模式超过4000分！",
			  "首领模式超过8000分！", "首领模式超过12000分！", "登录后可保存分数，\n还能和好友一起玩！",
			  "你正在以访客身份游戏，\n登录后分数才能\n登上排行榜。", "再按一次返回键退出",
			  "点击屏幕继续", "刚刚打地鼠得到了", "分！", "快来挑战", "的最高分！" },
			{ "重玩", "繼續", "再玩一次", "分數：", "歡迎回來！", "普通模式", "首領模式", "暫停", "確定", "主選單",
			  "開始", "成就", "", "", "普通模式新紀錄！", "普通模式超過2000分！",
			  "普通模式超過3500分！", "普通模式超過5000分！", "首領模式新紀錄！", "首領模式超過4000分！",
			  "首領模式超過8000分！", "首領模式超過12000分！", "登入後可保存分數，\n還能和好友一起玩！",
			  "你正在以訪客身分遊戲，\n登入後分數才能\n登上排行榜。", "再按一次返回鍵離開",
			  "點擊螢幕繼續", "剛剛打地鼠得到了", "分！", "快來挑戰", "的最高分！" }
		};
	}

	// A table of 100 MoleType values holding each type, in enum order, as many times as its share.
	private static int[] Table (params int[] shares) {
		int[] table = new int[100];
		int index = 0;
		for (int type = 0; type < shares.Length; type++) {
			for (int i = 0; i < shares[type]; i++) {
				table[index++] = type;
			}
		}
		return table;
	}
}

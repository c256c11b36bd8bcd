/*
 * Runs the title screen. Awake restores scores, unlock flags and the last-save date from
 * PlayerPrefs, starts the DRANORELUnityHook service, re-sends achievements and scores when online,
 * and picks the language; Start then builds the buttons. Each frame, Update first scrolls an intro
 * image upward; once that is dismissed, UpdateMenu either drives the menu buttons or the queued
 * dialogs, depending on GameSettings.DialogState. A play button sets mode and lives on the shared
 * Game and GameSettings statics and starts maskEffect; when that effect turns to FadeOut, Update
 * switches CurrentScreen to Game. SaveGameData writes the state back on pause and quit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity_GUI;
/// <summary>
/// Game menu.
/// </summary>
public class Menu : MonoBehaviour {
	public Texture t2dBackground;
	public Texture t2dNormal;
	public Texture t2dBoss;
	public Texture t2dCartoon;
	public GUIButton btnPlayGeneral;
	public GUIButton btnPlayBoss;
	public GUIStyle guistyle;
	public GUIStyle guiStyle2;
	/// <summary>
	/// Starts true, so the menu opens with the scrolling intro image; it is cleared only by a click
	/// or Escape in Update.
	/// </summary>
	bool isPlayCartoon=true;
	/// <summary>
	/// The first Escape shows a toast and sets this; a later Escape quits.
	/// </summary>
	bool isClose;
	/// <summary>
	/// Keeps the guest hint dialog from being queued more than once per Menu instance.
	/// </summary>
	bool isHint;
	public Texture t2dBtn;
	public Texture t2dPanel;
	public Texture t2dMask;
	public GUIStyle guiTitle;
	public GUIStyle guiMessage;
	public GUIStyle guiButton;
	public float btnStringPosY;
	public Rect cartoonRect;
	/// <summary>
	/// Date of the last SaveGameData call; read only when NoFirstPlay is set and used for the
	/// 14-day check in Awake.
	/// </summary>
	public static int year;
	public static int month;
	public static int day;
	/// <summary>
	/// Static, so the social prompt state outlives this instance: Awake may set Show, and
	/// UpdateMenu moves it to Complete after queuing the dialog.
	/// </summary>
	public static ShowStep isShowSocial;
	/// <summary>
	/// Gates the intro toast so it is sent once: None, then Show, then Complete.
	/// </summary>
	public ShowStep showToast;
	public GUIButton btnFBLogin;
	public AudioSource buttonAudio;
	public AudioSource operateAudio;
	public Texture t2dMaskEffect;
	public Texture t2dAYHelp;
	public TransformEffect maskEffect;
	public Texture t2dAbout;
	public Texture t2dAboutPanel;
	public Texture t2dScorePanel;
	public Texture t2dCorn;
	GUIButton btnAbout;
	GUIButton btnAboutOk;
	GUIButton btnFirstOk;
	bool isShowAbout;
	void Start(){
		// Rects are in the virtual GameSettings screen space; OnGUI maps them to the device
		// through GUI.matrix.
		btnPlayGeneral=new GUIButton(new Rect(62,410,t2dNormal.width,t2dNormal.height),t2dNormal,PlayGeneralAction);
		btnPlayBoss=new GUIButton(new Rect(703,390,t2dBoss.width,t2dBoss.height),t2dBoss,PlayBossAction);
		btnStringPosY=570;
		// With a connection, both buttons move up (410 to 380 and 390 to 360) and their labels
		// move from 570 to 540.
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			btnPlayBoss.Position.y=360;
			btnPlayGeneral.Position.y=380;
			btnStringPosY=540;
		}
		cartoonRect=new Rect(0,0,t2dCartoon.width,t2dCartoon.height);
		btnAbout=new GUIButton(new Rect(GameSettings.ScreenWidth-t2dAbout.width,300,t2dAbout.width,t2dAbout.height),t2dAbout,AboutAction);
		btnAboutOk=new GUIButton(new Rect(GameSettings.ScreenWidth/2-t2dBtn.width/2,470,
			t2dBtn.width,t2dBtn.height),t2dBtn,CloseAboutAction);
		maskEffect=new TransformEffect(t2dMaskEffect);
	}
	void AboutAction(object sender,System.EventArgs e){
		isShowAbout=true;
	}
	void CloseAboutAction(object sender,System.EventArgs e){
		isShowAbout=false;
	}
	void Awake(){
		// Per-axis ratio of device size to virtual size; a device twice the virtual width gives an
		// x scale of 2.
		GameSettings.ScreenScale=new Vector3(Screen.width/(float)GameSettings.ScreenWidth,Screen.height/(float)GameSettings.ScreenHeight,1);
		// The hook is initialised before the score, UI and ad calls that follow.
		DRANORELUnityHook.AYInit(DRANORELScript.APP_SECRET,DRANORELScript.scriptObj);
		DRANORELUnityHook.loadScore("LOm89Qi1ZASJX");
		DRANORELUnityHook.loadScore("Lgs8ZkvVAmPZ9");
		DRANORELUnityHook.showHookUI();
		DRANORELUnityHook.launchBannerAd();
		// PlayerPrefs.GetInt returns 0 for missing keys, so a first run starts with zero scores
		// and every IsUnlocked flag false.
		GameSettings.GeneralScore=PlayerPrefs.GetInt("highScore");
		GameSettings.BossScore=PlayerPrefs.GetInt("bossScore");
		// Keys are "Look0", "Look1" and so on; a stored 0 or a missing key gives false.
		for (int i = 0; i < GameSettings.IsUnlocked.Length; i++) {
			GameSettings.IsUnlocked[i]=Convert.ToBoolean(PlayerPrefs.GetInt("Look"+i));
		}
		GameSettings.NoFirstPlay=Convert.ToBoolean(PlayerPrefs.GetInt("NoFirstPlay"));
		// The date keys exist only after a save, and SaveGameData sets NoFirstPlay, so the flag
		// marks that they can be read.
		if(GameSettings.NoFirstPlay){
			year=PlayerPrefs.GetInt("Year");
			month=PlayerPrefs.GetInt("Month");
			day=PlayerPrefs.GetInt("Day");
		}
		Game.dialogs=new List<GUIDialog>();
		// Only when online, flags IsUnlocked[0] to [7] are each mapped to one achievement id and
		// sent on every launch, followed by both stored high scores.
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			if(GameSettings.IsUnlocked[0]){
				DRANORELUnityHook.unlockAchievement("AhyAZK7uvJR6WdA");
			}
			if(GameSettings.IsUnlocked[1]){
				DRANORELUnityHook.unlockAchievement("A6Z1mOZfRDEcDT9");
			}
			if(GameSettings.IsUnlocked[2]){
				DRANORELUnityHook.unlockAchievement("APjrBfxkvtUWIib");
			}
			if(GameSettings.IsUnlocked[3]){
				DRANORELUnityHook.unlockAchievement("A7tsZ6COED7sG2Q");
			}
			if(GameSettings.IsUnlocked[4]){
				DRANORELUnityHook.unlockAchievement("AUkkp2JbI4omshP");
			}
			if(GameSettings.IsUnlocked[5]){
				DRANORELUnityHook.unlockAchievement("AoV3X3MY0KLaNDY");
			}
			if(GameSettings.IsUnlocked[6]){
				DRANORELUnityHook.unlockAchievement("ALucFkcNMrHI2Qd");
			}
			if(GameSettings.IsUnlocked[7]){
				DRANORELUnityHook.unlockAchievement("ASYckEitEfipkGz");
			}
			DRANORELUnityHook.submitScore("Lgs8ZkvVAmPZ9",GameSettings.BossScore);
			DRANORELUnityHook.submitScore("LOm89Qi1ZASJX",GameSettings.GeneralScore);
			if(GameSettings.NoFirstPlay){
				DateTime today=DateTime.Now;
				// Days counts whole days since the last save; a save 15 days ago gives 15 > 14, so
				// a guest user gets the social prompt.
				if((today-new DateTime(year,month,day)).Days>14 && DRANORELUnityHook.isGuestUser()){
					isShowSocial=ShowStep.Show;
				}	
			}
		}
		GameSettings.InitGameString();
		SetLanguage();
	}
	/// <summary>
	/// A null or unlisted locale falls back to English; both Chinese locales also enlarge
	/// guiStyle2, the style of the two play-button labels, to 63.
	/// </summary>
	void SetLanguage(){
		string locale=DRANORELUnityHook.getLocale();
		if(locale!=null){
			switch(locale){
			case "en_US":
				GameSettings.Language=SupportLanguage.English;
				break;
			case "zh_CN":
				GameSettings.Language=SupportLanguage.Chinese_CN;
				guiStyle2.fontSize=63;
				break;
			case "zh_TW":
				GameSettings.Language=SupportLanguage.Chinese_TW;
				guiStyle2.fontSize=63;
				break;
			default:
				GameSettings.Language=SupportLanguage.English;
				break;
			}
		}else{
			GameSettings.Language=SupportLanguage.English;
		}
	}
	void OnApplicationQuit(){
		SaveGameData();
	}
	void OnApplicationPause(bool pauseStatus){
		if(pauseStatus){
			SaveGameData();
		}
	}
	/// <summary>
	/// Always marks the game as played and stamps today's date, so the 14-day check measures time
	/// since the last pause or quit.
	/// </summary>
	public static void SaveGameData(){
		PlayerPrefs.SetInt("highScore",GameSettings.GeneralScore);
		PlayerPrefs.SetInt("bossScore",GameSettings.BossScore);
		for (int i = 0; i < GameSettings.IsUnlocked.Length; i++) {
			PlayerPrefs.SetInt("Look"+i,Convert.ToInt32(GameSettings.IsUnlocked[i]));
		}
		// Set before it is stored, so the next Awake reads the date keys written just below.
		if(!GameSettings.NoFirstPlay){
			GameSettings.NoFirstPlay=true;
		}
		PlayerPrefs.SetInt("NoFirstPlay",Convert.ToInt32(GameSettings.NoFirstPlay));
		PlayerPrefs.SetInt("Year",DateTime.Now.Year);
		PlayerPrefs.SetInt("Month",DateTime.Now.Month);
		PlayerPrefs.SetInt("Day",DateTime.Now.Day);
		PlayerPrefs.Save();
	}
	void Update(){
		if(GameSettings.CurrentScreen==ScreenState.Menu){
			if(!operateAudio.isPlaying){
				operateAudio.Play();
			}
			// While the intro plays, DialogState stays Stop, so UpdateMenu does not run and any
			// queued dialogs sit under the intro image.
			if(!isPlayCartoon){
				UpdateMenu();
			}else{
				GameSettings.DialogState=DialogState.Stop;
				// Moves up 60 units per second, so reaching -720 from 0 takes 12 seconds.
				cartoonRect.y-=60*Time.deltaTime;
				if(cartoonRect.y<=-720){
					cartoonRect.y=-720;
					if(showToast==ShowStep.None){
						showToast=ShowStep.Show;
					}
					// On a first run, the toast and the dismiss input wait until the image has
					// fully scrolled; returning players get both immediately (below).
					if(!GameSettings.NoFirstPlay){
						if(showToast==ShowStep.Show){
							DRANORELUnityHook.showToast(GameSettings.GameString[(int)GameSettings.Language,25],DRANORELUnityHook.LENGTH_LONG,81);
							showToast=ShowStep.Complete;
						}
						if (Input.GetMouseButtonUp(0) || Input.GetKeyDown(KeyCode.Escape)){
							isPlayCartoon=false;
							GameSettings.DialogState=DialogState.Resume;
						}
					}
				}
				if(GameSettings.NoFirstPlay){
					if(showToast==ShowStep.None){
						showToast=ShowStep.Show;
					}
					if(showToast==ShowStep.Show){
						DRANORELUnityHook.showToast(GameSettings.GameString[(int)GameSettings.Language,25],DRANORELUnityHook.LENGTH_LONG,81);
						showToast=ShowStep.Complete;
					}
					if (Input.GetMouseButtonUp(0) || Input.GetKeyDown(KeyCode.Escape)){
						GameSettings.DialogState=DialogState.Resume;
						isPlayCartoon=false;
					}
				}
			}
		}
		// Runs on every screen; reaching FadeOut means the mask fully covers the view at Scale 1,
		// so the music stops and the screen changes under it.
		maskEffect.Update();
		if(maskEffect.TransformState==TransformState.FadeOut){
			operateAudio.Stop();
			GameSettings.CurrentScreen=ScreenState.Game;
		}
	}
	/// <summary>
	/// The hint dialog is queued only while isShowSocial is None, so a pending social prompt
	/// replaces it and a shown one suppresses it.
	/// </summary>
	void UpdateMenu(){
		if(DRANORELUnityHook.isGuestUser()){
			if(!isHint && isShowSocial==ShowStep.None){
				// The button text is roughly centred by assuming 25 units per character; a
				// 4-character label sits at 660-50=610.
				Game.dialogs.Add(new GUIDialog(new GUIButton(new Rect(505,480,t2dBtn.width,t2dBtn.height),t2dBtn),
				                               t2dAYHelp,GameSettings.GameString[(int)GameSettings.Language,23],new Vector2(680,245),
				                               guiMessage,GameSettings.GameString[(int)GameSettings.Language,8],new Vector2(660-GameSettings.GameString[(int)GameSettings.Language,8].Length*25/2,492),
				                               guiButton){ButtonAudio=buttonAudio});
				isHint=true;
			}
			if(isShowSocial==ShowStep.Show){
				isShowSocial=ShowStep.Complete;
				// Centres the title by assumed character width, 25 for English and 40 otherwise;
				// 10 English characters give 640-125=515.
				Vector2 pos=new Vector2(640-GameSettings.GameString[(int)GameSettings.Language,4].Length*25/2,180);
				if(GameSettings.Language!=SupportLanguage.English){
					pos=new Vector2(640-GameSettings.GameString[(int)GameSettings.Language,4].Length*40/2,180);
				}
				float x=380;
				switch(GameSettings.Language){
				case SupportLanguage.English:
					guiMessage.fontSize=31;
					break;
				case SupportLanguage.Chinese_CN:
				case SupportLanguage.Chinese_TW:
					guiMessage.fontSize=35;
					x=395;
					break;
				}
				Game.dialogs.Add(new GUIDialog(new GUIButton(new Rect(480,420,t2dBtn.width,t2dBtn.height),t2dBtn),
				                               t2dPanel,GameSettings.GameString[(int)GameSettings.Language,4],pos,
				                               guiTitle,GameSettings.GameString[(int)GameSettings.Language,22],new Vector2(x,280),
				                               guiMessage,GameSettings.GameString[(int)GameSettings.Language,8],new Vector2(640-GameSettings.GameString[(int)GameSettings.Language,8].Length*25/2,432),
				                               guiButton,true){ButtonAudio=buttonAudio});
			}
		}
		// Resume means no modal dialog is open, so Escape and the menu buttons are live; otherwise
		// only the dialogs are updated.
		if(GameSettings.DialogState==DialogState.Resume){
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Checked before isClose is set, so the press that shows the toast does not also
				// quit.
				if(isClose){
					Application.Quit();
				}
				if(!isClose){
					DRANORELUnityHook.showToast(GameSettings.GameString[(int)GameSettings.Language,24],DRANORELUnityHook.LENGTH_LONG,81);
					isClose=true;
				}
			}
			// The About panel is modal: while it shows, only its OK button is updated.
			if(!isShowAbout){
				btnPlayGeneral.Update();
				btnPlayBoss.Update();
				btnAbout.Update();
			}else{
				btnAboutOk.Update();
			}
		}else{
			// A copy, because a dialog that closes removes itself from the list.
			foreach(GUIDialog dialog in Game.dialogs.ToArray()){
				dialog.Update();
			}
		}
	}
	void PlayGeneralAction(object sender,System.EventArgs e){
		buttonAudio.Play();
		GameSettings.GameMode=GameMode.General;
		Game.generalTime=60;
		Game.life=5;
		maskEffect.TransformState=TransformState.FadeIn;
		DRANORELUnityHook.hideHookUI();
		DRANORELUnityHook.hideBannerAd();
		GameSettings.PlayGameNumber++;
		// PlayGameNumber counts starts in both modes; every third start shows an interstitial ad
		// and resets the count.
		if(GameSettings.PlayGameNumber>=3){
			DRANORELUnityHook.launchInterstitialAd();
			GameSettings.PlayGameNumber=0;
		}
	}
	void PlayBossAction(object sender,System.EventArgs e){
		buttonAudio.Play();
		maskEffect.TransformState=TransformState.FadeIn;
		GameSettings.GameMode=GameMode.Boss;
		Game.life=3;
		DRANORELUnityHook.hideHookUI();
		DRANORELUnityHook.hideBannerAd();
		GameSettings.PlayGameNumber++;
		if(GameSettings.PlayGameNumber>=3){
			DRANORELUnityHook.launchInterstitialAd();
			GameSettings.PlayGameNumber=0;
		}
	}
	/// <summary>
	/// Scaling GUI.matrix lets every draw call below use virtual coordinates.
	/// </summary>
	void OnGUI(){
		GUI.matrix=Matrix4x4.Scale(GameSettings.ScreenScale);
		if(GameSettings.CurrentScreen==ScreenState.Menu){
			GUI.DrawTexture(new Rect(0,0,t2dBackground.width,t2dBackground.height),t2dBackground);
			btnPlayGeneral.Draw();
			btnPlayBoss.Draw();
			GUI.Label(new Rect(340,btnStringPosY,100,20),GameSettings.GameString[(int)GameSettings.Language,5],guiStyle2);
			GUI.Label(new Rect(970,btnStringPosY,100,20),GameSettings.GameString[(int)GameSettings.Language,6],guiStyle2);
			Graphics.DrawTexture(new Rect(GameSettings.ScreenWidth-385,-10,t2dScorePanel.width,t2dScorePanel.height),t2dScorePanel);
			GUI.Label(new Rect(930,75,100,20),GameSettings.GameString[(int)GameSettings.Language,5]+" : "+GameSettings.GeneralScore.ToString(),guistyle);
			GUI.Label(new Rect(930,200,100,20),GameSettings.GameString[(int)GameSettings.Language,6]+" : "+GameSettings.BossScore.ToString(),guistyle);
			btnAbout.Draw();
			if(isShowAbout){
				Graphics.DrawTexture(new Rect(0,0,GameSettings.ScreenWidth,GameSettings.ScreenHeight),t2dMask);
				Graphics.DrawTexture(new Rect(GameSettings.ScreenWidth/2-t2dAboutPanel.width/2,GameSettings.ScreenHeight/2-t2dAboutPanel.height/2,
					t2dAboutPanel.width,t2dAboutPanel.height),t2dAboutPanel);
				Graphics.DrawTexture(new Rect(325,75,t2dCorn.width,t2dCorn.height),t2dCorn);
				Graphics.DrawTexture(new Rect(325,175,t2dCorn.width,t2dCorn.height),t2dCorn);
				Graphics.DrawTexture(new Rect(325,275,t2dCorn.width,t2dCorn.height),t2dCorn);
				Graphics.DrawTexture(new Rect(325,375,t2dCorn.width,t2dCorn.height),t2dCorn);
				GUI.Label(new Rect(395,75,100,20),"Version Number : 1.0.2",guistyle);
				GUI.Label(new Rect(395,175,100,20),"Publisher : TaltaZa Technology",guistyle);
				GUI.Label(new Rect(395,275,100,20),"Music Source : 魔王魂",guistyle);
				GUI.Label(new Rect(395,375,100,20),"E-mail : support@gamestudio.example",guistyle);
				btnAboutOk.Draw();
				if(GameSettings.Language==SupportLanguage.English){
					// Centres the OK label with 25 units per character; non-English text is
					// shifted 15 units further left.
					GUI.Label(new Rect(640-GameSettings.GameString[(int)GameSettings.Language,8].Length*25/2,483,100,20),GameSettings.GameString[(int)GameSettings.Language,8],guiButton);
				}else{
					GUI.Label(new Rect(625-GameSettings.GameString[(int)GameSettings.Language,8].Length*25/2,483,100,20),GameSettings.GameString[(int)GameSettings.Language,8],guiButton);
				}
			}
			// Under Stop, a full-screen mask dims the menu and every queued dialog is drawn over
			// it.
			if(GameSettings.DialogState==DialogState.Stop){
				Graphics.DrawTexture(new Rect(0,0,GameSettings.ScreenWidth,GameSettings.ScreenHeight),t2dMask);
				foreach(GUIDialog dialog in Game.dialogs){
					dialog.Show();
				}
			}
			// Drawn last on the menu, so the intro image covers the buttons and dialogs until it
			// is dismissed.
			if(isPlayCartoon)
				Graphics.DrawTexture(cartoonRect,t2dCartoon);
		}
		// Drawn outside the Menu check, so the fade keeps playing its FadeOut half after
		// CurrentScreen has changed to Game.
		maskEffect.Draw();
		Game.maskEffect.Draw();
	}
}

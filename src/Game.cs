/*
 * Runs one round of a whack-a-mole game as a Unity component drawn with immediate-mode GUI, in a
 * normal mode and a boss mode. Update calls UpdateGame only while no dialog is open. UpdateGame
 * steps a state machine held in GameSettings.GameState (Help, Init countdown, Playing, Pause,
 * Over), and during play calls UpdateGameLogic to move the eleven moles and HandleInput to resolve
 * taps. Hits add pending points to tempAddScore, which is drained into score a few points per
 * frame, while the static life and generalTime decide when HandleGameOver runs. HandleHighScore
 * records bests and achievements and queues popups in the static dialogs list, which Update and
 * OnGUI treat as a stack. OnGUI draws in design units under a scale matrix, so touch positions are
 * converted between screen pixels and design space wherever the two meet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Unity_GUI;

/// <summary>
/// Holds all state for a round in fields shared by the per-frame methods. Arrays indexed by hole
/// (mole, holePosition, hurtTime) have eleven entries. Arrays indexed by touch number (isClick,
/// effectAlpha, effectPosition, randomHammer) have ten.
/// </summary>
public class Game : MonoBehaviour {

    public Texture t2dBackground;

    public Texture t2dMask;

    public Texture t2dHelpNormal;

    public Texture t2dHelpBoss;

    public Texture t2dBtn;

    public Texture t2dScorePlane;

    public Texture t2dLife;

    public Texture t2dHole;

    /// <summary>
    /// Mole images come in pairs: the _0 image is drawn while a mole is unhit and the _1 image once
    /// IsHit is set. Start packs them into t2dMole as [type, hit].
    /// </summary>
    public Texture t2dMole0_0;
    public Texture t2dMole0_1;

    public Texture t2dMole1_0;
    public Texture t2dMole1_1;

    public Texture t2dMole2_0;
    public Texture t2dMole2_1;

    public Texture t2dMole3_0;
    public Texture t2dMole3_1;

    /// <summary>
    /// DrawMole indexes these four boss images by BossState, so each counted hit on the boss swaps
    /// in the next image.
    /// </summary>
    public Texture t2dMole4_0;
    public Texture t2dMole4_1;
    public Texture t2dMole4_2;
    public Texture t2dMole4_3;

    public Texture t2dHammer1;
    public Texture t2dHammer2;

    public Texture t2dNormalScore;
    public Texture t2dBossScore;

    public Texture t2dHint;

    public Texture t2dPause;

    public Texture t2dBtnPause;

    public Texture t2dAddTime;

    public Texture t2dNumber1;
    public Texture t2dNumber2;
    public Texture t2dNumber3;

    public Texture t2dBossBackground;
    public Texture t2dBossHole;

    /// <summary>
    /// These are built in Start from the single texture fields. t2dMole is indexed by [MoleType
    /// cast to int, IsHit as 0 or 1]. t2dNumber[0] holds t2dNumber1, [1] holds t2dNumber2 and [2]
    /// holds t2dNumber3.
    /// </summary>
    public Texture[,] t2dMole;
    public Texture[] t2dMoleBoss;
    public Texture[] t2dNumber;

    public AudioSource nohitAudio;
    public AudioSource ScreamsAudio;
    public AudioSource bossAudio;
    public AudioSource glassAudio;
    public AudioSource normalAudio;
    public AudioSource timeAudio;
    public AudioSource cntDownAudio;
    public AudioSource moveUpAudio;
    public AudioSource moveDownAudio;
    public AudioSource laughAudio;

    /// <summary>
    /// Design-space rects for the hole images, in the same index order as mole; each hole is drawn
    /// over its mole.
    /// </summary>
    public Rect[] holePosition;

    /// <summary>
    /// isClick[i] and effectAlpha[i] track the fading hammer drawn for touch number i. A slot with
    /// no live effect has alpha 0 and isClick false.
    /// </summary>
    public bool[] isClick;

    public float[] effectAlpha;

    public Rect[] effectPosition;

    /// <summary>
    /// Indices 0 to 3 form the back row, 4 to 6 the middle row and 7 to 10 the front row, matching
    /// ScaleType 0, 1 and 2.
    /// </summary>
    public Mole[] mole;

    /// <summary>
    /// Milliseconds each mole has spent in Hurt. Once an entry passes 500, the mole moves to
    /// HurtDown and the entry resets to 0.
    /// </summary>
    public float[] hurtTime;

    /// <summary>
    /// time is the pre-round countdown in whole seconds, from 3 down to 0. level starts at 1 and
    /// adds to every mole's per-frame movement. tempScore is a snapshot of score taken by
    /// HandleHighScore.
    /// </summary>
    public int score,
                time,
                level,
                tempScore;

    /// <summary>
    /// controlTime is a single timer that every mole waiting in Bottom, Top or None adds to.
    /// levelUpTime counts toward the next level. intervalTimer counts milliseconds toward
    /// one-second ticks of time or generalTime. delayTime counts how long the game-over screen has
    /// been up.
    /// </summary>
    public float controlTime,
           levelUpTime,
           intervalTimer,
           delayTime;

    private System.Random objRandom;

    /// <summary>
    /// life ends the round when it reaches 0. generalTime is the normal-mode clock in seconds, and
    /// Reset sets it only in normal mode.
    /// </summary>
    public static int generalTime,
               life;

    public GUIButton btnOk;

    public GUIButton btnHome;

    public GUIButton btnResume;

    public GUIButton btnPlay;

    public GUIButton btnQuit;

    public GUIButton btnRePlay;

    public GUIButton btnPause;
    /// <summary>
    /// Android vibrator service object fetched in Start; Vibrate calls its vibrate method with a
    /// duration in milliseconds.
    /// </summary>
    private AndroidJavaObject vibrator;

    /// <summary>
    /// Scratch values rewritten on every call, both chosen by ScaleType. tempHeight is the
    /// MoveValue below which a mole can be hit; tempMove is the MoveValue of a fully sunk mole.
    /// </summary>
    private int tempHeight,
                 tempMove;

    /// <summary>
    /// Flipped by the flicker timer in HandleInput; OnGUI hides the last life icon while it is
    /// false, which makes that icon blink.
    /// </summary>
    private bool isFlicker = true;

    public GUIStyle guiStyleText,
                    guiStyleNumber,
                    guiStyleButton,
                    guiStyleScore,
                    guiTimeBlack,
                    guiTimeWhite,
                    guiScoreRed50pt,
                    guiPauseRed100;

    /// <summary>
    /// Control the +time image shown where an AddTime mole was hit; it starts at alpha 0.5 and
    /// fades out.
    /// </summary>
    private bool isAddTime;

    private float addTimeAlpha;

    private float flickerTime;
    
    private Vector2 addTimePosition;

    /// <summary>
    /// Moves None, then Save, then Complete inside HandleGameOver, so the score is saved once even
    /// though HandleGameOver runs on many frames.
    /// </summary>
    private OverState overState;

    /// <summary>
    /// Per-step scale and alpha for the countdown images, indexed by BackwardState cast to int.
    /// Entries 0 to 2 are digits and entry 3 is the hammer, each drawn in the numRect of the same
    /// index.
    /// </summary>
    private float[] numScales,
             numAlphas;

    private Rect[] numRect;

    private float effectTime;

    /// <summary>
    /// Countdown step, advanced every 600 ms while the state is Init.
    /// </summary>
    private BackwardState backwardState;

    /// <summary>
    /// Used as a stack: Update and OnGUI act only on the last entry, so the most recently added
    /// dialog is the one shown.
    /// </summary>
    public static List<GUIDialog> dialogs;

    public GUIStyle guiTitle;

    /// <summary>
    /// Per touch number, whether that touch's hammer effect is drawn mirrored; each new touch
    /// redraws it at random.
    /// </summary>
    private bool[] randomHammer;

    /// <summary>
    /// Points earned by hits but not yet added to score. UpdateGameLogic moves a few points per
    /// frame so the display counts up, and the end of a round adds whatever is left in one step.
    /// </summary>
    private int tempAddScore;

    /// <summary>
    /// Vertical offset of the pause panel and its buttons: -720 is fully off the top, 0 is in
    /// place, and 30 is the dip reached while closing.
    /// </summary>
    private float pauseTempY = -720;

    /// <summary>
    /// Grows each frame while the panel drops in. It is then reused, still grown, as the multiplier
    /// for the slide back up, and returns to 1 once the panel is off screen.
    /// </summary>
    private float pauseSpeed = 1;

    public AudioSource NormalBGM;

    public AudioSource BossBGM;

    public AudioSource ButtonAudio;

    /// <summary>
    /// Screen-wide fade held in a static field. Home and Quit set it to FadeIn, and Update leaves
    /// for the menu on any frame it reads FadeOut.
    /// </summary>
    public static TransformEffect maskEffect;
    public Texture t2dMaskEffect;

    /// <summary>
    /// Drives the pause panel in UpdateGame: FadeIn drops it in, FadeOut eases it down to 30, and
    /// Complete slides it back up and then resumes the game.
    /// </summary>
    private TransformState pauseState;

    /// <summary>
    /// Set by the replay button so the round is reset only after the pause panel has slid away.
    /// </summary>
    private bool isReplay;

    private bool isSocialPoText;

    /// <summary>
    /// Builds the fixed layout and texture tables, then calls Reset. Reset reads mole, effectAlpha
    /// and the countdown arrays, so all of them must be allocated above that call.
    /// </summary>
    private void Start()
    {
        objRandom = new System.Random();

        // Holes shrink toward the back: 0.72 of the texture size in the back row, 0.85 in the
        // middle and full size at the front.
        holePosition = new Rect[11];
        holePosition[0] = new Rect(214, 238, t2dHole.width * 0.72f, t2dHole.height * 0.72f);
        holePosition[1] = new Rect(411, 238, t2dHole.width * 0.72f, t2dHole.height * 0.72f);
        holePosition[2] = new Rect(627, 238, t2dHole.width * 0.72f, t2dHole.height * 0.72f);
        holePosition[3] = new Rect(835, 238, t2dHole.width * 0.72f, t2dHole.height * 0.72f);
        holePosition[4] = new Rect(234, 340, t2dHole.width * 0.85f, t2dHole.height * 0.85f);
        holePosition[5] = new Rect(493, 340, t2dHole.width * 0.85f, t2dHole.height * 0.85f);
        holePosition[6] = new Rect(765, 340, t2dHole.width * 0.85f, t2dHole.height * 0.85f);
        holePosition[7] = new Rect(63, 455, t2dHole.width, t2dHole.height);
        holePosition[8] = new Rect(337, 455, t2dHole.width, t2dHole.height);
        holePosition[9] = new Rect(632, 455, t2dHole.width, t2dHole.height);
        holePosition[10] = new Rect(918, 455, t2dHole.width, t2dHole.height);

        // Each mole starts with BossState None, so boss-mode drawing, which indexes t2dMoleBoss by
        // BossState, has a valid index before any hit.
        mole = new Mole[11];
        for (int i = 0; i < mole.Length; i++)
        {
            mole[i] = new Mole();
            mole[i].BossState = BossState.None;
        }
        // Mole rects follow the hole rows, scaled 0.7, 0.8 and 1.0 from back to front. DrawMole
        // measures each mole's rise from the bottom edge of these rects.
        mole[0].Position = new Rect(240, 121, t2dMole0_0.width * 0.7f, t2dMole0_0.height * 0.7f);
        mole[1].Position = new Rect(430, 121, t2dMole0_0.width * 0.7f, t2dMole0_0.height * 0.7f);
        mole[2].Position = new Rect(650, 121, t2dMole0_0.width * 0.7f, t2dMole0_0.height * 0.7f);
        mole[3].Position = new Rect(860, 121, t2dMole0_0.width * 0.7f, t2dMole0_0.height * 0.7f);
        mole[4].Position = new Rect(275, 210, t2dMole0_0.width * 0.8f, t2dMole0_0.height * 0.8f);
        mole[5].Position = new Rect(535, 210, t2dMole0_0.width * 0.8f, t2dMole0_0.height * 0.8f);
        mole[6].Position = new Rect(810, 210, t2dMole0_0.width * 0.8f, t2dMole0_0.height * 0.8f);
        mole[7].Position = new Rect(135, 310, t2dMole0_0.width, t2dMole0_0.height);
        mole[8].Position = new Rect(410, 310, t2dMole0_0.width, t2dMole0_0.height);
        mole[9].Position = new Rect(700, 310, t2dMole0_0.width, t2dMole0_0.height);
        mole[10].Position = new Rect(990, 310, t2dMole0_0.width, t2dMole0_0.height);
        // One loop sets the back row (0 to 3) to ScaleType 0 and the front row (7 to 10) to
        // ScaleType 2; the three middle moles are set after it.
        for (int i = 0; i < 4; i++)
        {
            mole[i].ScaleType = 0;
            mole[i + 7].ScaleType = 2;
        }
        mole[4].ScaleType = 1;
        mole[5].ScaleType = 1;
        mole[6].ScaleType = 1;

        t2dMole = new Texture[4,2];
        t2dMole[0, 0] = t2dMole0_0;
        t2dMole[0, 1] = t2dMole0_1;
        t2dMole[1, 0] = t2dMole1_0;
        t2dMole[1, 1] = t2dMole1_1;
        t2dMole[2, 0] = t2dMole2_0;
        t2dMole[2, 1] = t2dMole2_1;
        t2dMole[3, 0] = t2dMole3_0;
        t2dMole[3, 1] = t2dMole3_1;
        t2dMoleBoss = new Texture[4];
        t2dMoleBoss[0] = t2dMole4_0;
        t2dMoleBoss[1] = t2dMole4_1;
        t2dMoleBoss[2] = t2dMole4_2;
        t2dMoleBoss[3] = t2dMole4_3;

        
        hurtTime = new float[mole.Length];
        // Ten slots, one per touch index handled in HandleInput.
        isClick = new bool[10];
        effectPosition = new Rect[10];
        effectAlpha = new float[10];

        randomHammer = new bool[10];

        t2dNumber = new Texture[3];
        t2dNumber[2] = t2dNumber3;
        t2dNumber[1] = t2dNumber2;
        t2dNumber[0] = t2dNumber1;

        // Button rects are in design space and centred on x 640, or 675 for OK. The pause button
        // sits in the bottom-right corner of the design screen.
        btnOk = new GUIButton(new Rect((675 - t2dBtn.width / 2), 485, t2dBtn.width, t2dBtn.height), t2dBtn, OkAction);
        btnPlay = new GUIButton(new Rect((640 - t2dBtn.width / 2), 310, t2dBtn.width, t2dBtn.height), t2dBtn, PlayAgainAction);
        btnHome = new GUIButton(new Rect((640 - t2dBtn.width / 2), 430, t2dBtn.width, t2dBtn.height), t2dBtn, HomeAction);
        btnResume = new GUIButton(new Rect((640 - t2dBtn.width / 2) - 10, 190, t2dBtn.width, t2dBtn.height), t2dBtn, ResumeAction);
        btnRePlay = new GUIButton(new Rect((640 - t2dBtn.width / 2) - 10, 315, t2dBtn.width, t2dBtn.height), t2dBtn, RePlayAction);
        btnQuit = new GUIButton(new Rect((640 - t2dBtn.width / 2) - 10, 440, t2dBtn.width, t2dBtn.height), t2dBtn, QuitAction);
        btnPause = new GUIButton(new Rect((GameSettings.ScreenWidth - t2dBtnPause.width), GameSettings.ScreenHeight - t2dBtnPause.height, t2dBtnPause.width, t2dBtnPause.height), t2dBtnPause, PauseAction);
        // Reaches the vibrator through the current activity. The using blocks dispose the class
        // and activity wrappers, but the vibrator object is kept for later calls.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                vibrator = jo.Call<AndroidJavaObject>("getSystemService", "vibrator");
            }
        }

        // Lets HandleInput take several simultaneous taps, each with its own hammer effect slot.
        Input.multiTouchEnabled = true;

        numAlphas = new float[4];
        numScales = new float[4];
        numRect = new Rect[4];
        // The loop stops one entry short, so the three digit rects sit at x 230, 480 and 730.
        // Entry 3, the hammer, gets its own larger rect below.
        for (int i = 0; i < numAlphas.Length - 1; i++)
        {
            numAlphas[i] = 0;
            numScales[i] = 0;
            numRect[i] = new Rect(230 + 250 * i, 350, 167, 206);
        }
        numRect[3].x = 860;
        numRect[3].y = 350;
        numRect[3].width = 480;
        numRect[3].height = 320;

        // Puts the round into Help, with the countdown and lives set for the current mode.
        Reset();

        maskEffect = new TransformEffect(t2dMaskEffect);

        // Complete with pauseTempY already at -720 means the slide-up branch in UpdateGame has
        // nothing to do until a pause starts.
        pauseState = TransformState.Complete;
    }

    /// <summary>
    /// Passes the duration as a Java long to the vibrator's vibrate method.
    /// </summary>
    private void Vibrate(long time)
    {
        vibrator.Call("vibrate", time);
    }

    /// <summary>
    /// Closes the help screen; Init makes UpdateGame run the countdown.
    /// </summary>
    private void OkAction(System.Object sender, System.EventArgs e)
    {
        ButtonAudio.Play();
        GameSettings.GameState = GameState.Init;
    }

    /// <summary>
    /// Only starts closing the pause panel. UpdateGame calls Reset once the panel reaches -720, so
    /// the reset waits for the animation to finish.
    /// </summary>
    private void RePlayAction(System.Object sender, System.EventArgs e)
    {
        ButtonAudio.Play();

        isReplay = true;
        pauseState = TransformState.FadeOut;

    }

    /// <summary>
    /// Ignores taps until delayTime shows more than 1000 ms on the game-over screen. It then saves,
    /// resets to Help and counts games, launching an interstitial ad and zeroing the count on every
    /// third replay.
    /// </summary>
    private void PlayAgainAction(System.Object sender, System.EventArgs e)
    {
        if(delayTime > 1000)
        {
            ButtonAudio.Play();

            // HandleHighScore must run before Reset, because Reset sets score to 0.
            HandleHighScore();
            Reset();
            GameSettings.GameState = GameState.Help;

            GameSettings.PlayGameNumber++;

            if(GameSettings.PlayGameNumber >= 3)
            {
                DRANORELUnityHook.launchInterstitialAd();
                GameSettings.PlayGameNumber = 0;
            }
        }
    }

    /// <summary>
    /// Pauses the current mode's music and starts dropping the pause panel in.
    /// </summary>
    private void PauseAction(System.Object sender, System.EventArgs e)
    {

        ButtonAudio.Play();

        if(GameSettings.GameMode == GameMode.Boss)
        {
            BossBGM.Pause();
        }
        else
        {
            NormalBGM.Pause();
        }
        
        GameSettings.GameState = GameState.Pause;
        pauseState = TransformState.FadeIn;

    }

    /// <summary>
    /// Uses the same one-second guard as PlayAgainAction. It starts the screen fade, saves and
    /// stops the music; Update performs the move to the menu when the fade reads FadeOut.
    /// </summary>
    private void HomeAction(System.Object sender, System.EventArgs e)
    {
        if(delayTime > 1000)
        {
             ButtonAudio.Play();

            maskEffect.TransformState = TransformState.FadeIn;

            HandleHighScore();

            DRANORELUnityHook.launchBannerAd();

            if (GameSettings.GameMode == GameMode.Boss)
            {
                BossBGM.Stop();
            }
            else
            {
                NormalBGM.Stop();
            }
        }
    }

    /// <summary>
    /// Does the same work as Home but is reached from the pause panel, so it has no delay guard.
    /// </summary>
    private void QuitAction(System.Object sender, System.EventArgs e)
    {

        ButtonAudio.Play();

        maskEffect.TransformState = TransformState.FadeIn;

        HandleHighScore();

        DRANORELUnityHook.launchBannerAd();

        if (GameSettings.GameMode == GameMode.Boss)
        {
            BossBGM.Stop();
        }
        else
        {
            NormalBGM.Stop();
        }
    }

    /// <summary>
    /// Starts closing the panel and restarts the music only if it is not already playing. The game
    /// returns to Init once the panel is gone.
    /// </summary>
    private void ResumeAction(System.Object sender, System.EventArgs e)
    {
        ButtonAudio.Play();

        pauseState = TransformState.FadeOut;

        if (GameSettings.GameMode == GameMode.Boss)
        {
            if (!BossBGM.isPlaying)
            {
                BossBGM.Play();
            }
        }
        else
        {
            if (!NormalBGM.isPlaying)
            {
                NormalBGM.Play();
            }
        }
    }

    /// <summary>
    /// Sinks every mole with a new random type and restores the round counters. In boss mode
    /// generalTime keeps its old value, because only normal mode reads it.
    /// </summary>
    private void Reset()
    {
        for (int i = 0; i < mole.Length; i++)
        {
            mole[i].MoleState = MoleState.None;
            mole[i].IsHit = false;
            // Sunk depth per row is MoveValue 130, 145 or 170 for ScaleType 0, 1 or 2; MoveValue 0
            // means fully risen.
            switch (mole[i].ScaleType)
            {
                case 0:
                    mole[i].MoveValue = 130;
                    break;
                case 1:
                    mole[i].MoveValue = 145;
                    break;
                case 2:
                    mole[i].MoveValue = 170;
                    break;
            }

            RandomMoleType(mole[i]);
            
        }

        score = 0;
        tempAddScore = 0;
        // time 3 together with backwardState Three restarts the three-second countdown that runs
        // in Init.
        time = 3;
        backwardState = BackwardState.Three;
        for (int i = 0; i < numAlphas.Length; i++)
        {
            numScales[i] = numAlphas[i] = 0;
        }
        effectTime = 0;
        switch (GameSettings.GameMode)
        {
            case GameMode.General:
                life = 5;
                generalTime = 60;
                break;
            case GameMode.Boss:
                life = 3;
                break;
        }
        level = 1;
        delayTime = 0;
        // Help shows the instructions until OK is pressed.
        GameSettings.GameState = GameState.Help;
        for (int i = 0; i < effectAlpha.Length; i++)
        {
            effectAlpha[i] = 0;
        }
        overState = OverState.None;
        intervalTimer = 0;
        isFlicker = true;
    }

    /// <summary>
    /// Per-frame driver. It handles the back key, updates only the current state's buttons, runs
    /// the countdown in Init and then the play logic. Later blocks read state set by earlier ones
    /// in the same frame, so their order matters.
    /// </summary>
    private void UpdateGame()
    {

        // Back key: while paused it closes the panel, but only once the panel has fully dropped
        // in. On the game-over screen it leaves for the menu, and otherwise it pauses the game.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameSettings.GameState == GameState.Pause)
            {
                if(pauseTempY >= 0)
                {
                    pauseState = TransformState.FadeOut;
                }
                // The music comes back only with a panel that closes.
                if (GameSettings.GameMode == GameMode.Boss)
                {
                    if (!BossBGM.isPlaying && pauseTempY >= 0)
                    {
                        BossBGM.Play();
                    }
                }
                else
                {
                    if (!NormalBGM.isPlaying && pauseTempY >= 0)
                    {
                        NormalBGM.Play();
                    }
                }
            }
            else if(GameSettings.GameState == GameState.Over)
            {
                // Saves before Reset clears score, then hands over to the menu screen.
                HandleHighScore();
                Reset();
                GameSettings.CurrentScreen = ScreenState.Menu;
                DRANORELUnityHook.showHookUI();
                if (GameSettings.GameMode == GameMode.Boss)
                {
                    BossBGM.Stop();
                }
                else
                {
                    NormalBGM.Stop();
                }

            }
            else
            {
                if(pauseState != TransformState.FadeIn)
                {
                    pauseState = TransformState.FadeIn;
                }
                GameSettings.GameState = GameState.Pause;
                if (GameSettings.GameMode == GameMode.Boss)
                {
                    if (BossBGM.isPlaying)
                    {
                        BossBGM.Pause();
                    }
                }
                else
                {
                    if (NormalBGM.isPlaying)
                    {
                        NormalBGM.Pause();
                    }
                }
            }
        }

        // Only the buttons of the current state receive input, so buttons that are not drawn
        // cannot fire.
        switch(GameSettings.GameState)
        {
            case GameState.Help:
                btnOk.Update();
                break;
            case GameState.Pause:
                btnQuit.Update();
                btnResume.Update();
                btnRePlay.Update();
                // The drop-in speeds up: at 60 fps the first frames move 12, 18 and 24 units as
                // pauseSpeed grows by 0.5 each frame, and the offset is clamped at 0.
                if(pauseState == TransformState.FadeIn)
                {
                    pauseTempY += 12 * pauseSpeed * Time.deltaTime * 60;
                    pauseSpeed += 0.5f * Time.deltaTime * 60;
                    if(pauseTempY >= 0)
                    {
                        pauseTempY = 0;
                    }
                }
                // Closing first eases the panel down 2.5 units per frame to 30, then hands over to
                // Complete.
                if(pauseState == TransformState.FadeOut)
                {
                    pauseTempY += 2.5f * Time.deltaTime * 60;
                    if(pauseTempY >= 30)
                    {
                        pauseTempY = 30;
                        pauseState = TransformState.Complete;
                    }
                }
                // The slide up uses the speed left over from the drop-in. When the panel clears
                // -720 the state becomes Init, which resumes play at once if the countdown had
                // finished, or carries on counting if it had not.
                if(pauseState == TransformState.Complete && pauseTempY > -720)
                {
                    pauseTempY -= 2.5f * pauseSpeed * Time.deltaTime * 60;
                    if(pauseTempY <= -720)
                    {
                        pauseTempY = -720;
                        if(isReplay)
                        {
                            Reset();
                            isReplay = false;
                        }
                        GameSettings.GameState = GameState.Init;
                        pauseSpeed = 1;
                    }
                }
                break;
            case GameState.Over:
                btnPlay.Update();
                btnHome.Update();
                break;
            case GameState.Playing:
            case GameState.Init:
                btnPause.Update();
                break;
        }

        // effectTime steps backwardState every 600 ms while intervalTimer takes one from time
        // every 1000 ms. Both reach their end at about 3000 ms, when the fifth step moves GO2 to
        // Complete.
        if(time > 0 && GameSettings.GameState == GameState.Init)
        {
            intervalTimer += Time.deltaTime * 1000;
            effectTime += Time.deltaTime * 1000;

            // The current step's image grows 0.03 and brightens 0.015 per 60 fps frame, capped at
            // scale 0.8 and alpha 0.5. It reaches those caps in about 27 and 34 frames, inside the
            // 36 frames of a 600 ms step.
            if (backwardState != BackwardState.GO2 && backwardState != BackwardState.Complete)
            {
                numScales[(int)backwardState] += 0.03f * Time.deltaTime * 60;
                numAlphas[(int)backwardState] += 0.015f * Time.deltaTime * 60;
                if (numScales[(int)backwardState] >= 0.8f)
                {
                    numScales[(int)backwardState] = 0.8f;
                }
                if (numAlphas[(int)backwardState] >= 0.5f)
                {
                    numAlphas[(int)backwardState] = 0.5f;
                }
            }

            // Sounds play as each step ends: the count sound on leaving Three, Two and One, and
            // the tap sound as GO1 gives way to GO2.
            if (effectTime >= 600)
            {
                effectTime = 0;
                switch (backwardState)
                {
                    case BackwardState.Three:
                        cntDownAudio.Play();
                        backwardState = BackwardState.Two;
                        break;
                    case BackwardState.Two:
                        cntDownAudio.Play();
                        backwardState = BackwardState.One;
                        break;
                    case BackwardState.One:
                        cntDownAudio.Play();
                        backwardState = BackwardState.GO1;
                        break;
                    case BackwardState.GO1:
                        nohitAudio.Play();
                        backwardState = BackwardState.GO2;
                        break;
                    case BackwardState.GO2:
                        backwardState = BackwardState.Complete;
                        break;
                }
            }
            if (intervalTimer >= 1000)
            {
                intervalTimer = 0;
                time--;
            }
        }

        // Runs on every unpaused frame after the countdown, including the game-over screen. It
        // sets Playing again and HandleGameOver sets Over again in the same frame, so Over is what
        // OnGUI and the next frame's button switch see.
        if (time == 0 && GameSettings.GameState != GameState.Pause)
        {
            GameSettings.GameState = GameState.Playing;
            switch (GameSettings.GameMode)
            {
                case GameMode.General:
                    if (generalTime > 0)
                    {
                        UpdateGameLogic();
                    }
                    else
                    {
                        // Points still queued when the timer runs out count too.
                        score += tempAddScore;
                        tempAddScore = 0;
                        HandleGameOver();
                    }
                    break;
                case GameMode.Boss:
                    UpdateGameLogic();
                    break;
            }
            // Taps are not handled on a frame that ends the round.
            if(GameSettings.GameState != GameState.Over)
            {
                HandleInput();
            }
        }
    }

    /// <summary>
    /// While a dialog is open the game itself does not update; the top dialog gets input, and the
    /// back key closes it.
    /// </summary>
    private void Update()
    {
        if (GameSettings.CurrentScreen == ScreenState.Game)
        {
            if (GameSettings.DialogState == DialogState.Resume)
            {
                UpdateGame();
            }
            else
            {
                if (dialogs.Count > 0)
                {
                    dialogs[dialogs.Count - 1].Update();
                }

                // The loop looks only at the first dialog and breaks at once, removing that dialog
                // if its button has been hidden.
                foreach (GUIDialog dialog in dialogs)
                {
                    if (!dialog.Button.Visible)
                    {
                        dialogs.Remove(dialog);
                    }
                    break;
                }

                // Back removes the top dialog, lowers GUIDialog.Count to match, and resumes the
                // game once the list is empty.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    dialogs.RemoveAt(dialogs.Count - 1);
                    GUIDialog.Count--;
                    if (dialogs.Count == 0)
                    {
                        GameSettings.DialogState = DialogState.Resume;
                    }
                }
            }
        }

        // The fade is updated on every screen. Each frame it reads FadeOut, the game returns to
        // the menu and resets.
        maskEffect.Update();
        if (maskEffect.TransformState == TransformState.FadeOut)
        {
            GameSettings.CurrentScreen = ScreenState.Menu;
            Reset();
            DRANORELUnityHook.showHookUI();
        }
    }

    /// <summary>
    /// Runs one frame of play while lives remain: clocks, level, mole movement, hurt timers, score
    /// ticking and music. With no lives left it adds any pending points and ends the round.
    /// </summary>
    private void UpdateGameLogic()
    {
        if (life > 0)
        {
            if (GameSettings.GameMode == GameMode.General)
            {
                // The normal-mode clock shares intervalTimer with the countdown, whose last tick
                // left it at 0.
                intervalTimer += Time.deltaTime * 1000;
                if (intervalTimer >= 1000)
                {
                    intervalTimer = 0;
                    generalTime--;
                }
            }

            // Frame time is cut to whole milliseconds, so at 60 fps each frame adds 16. A level
            // therefore takes 876 frames, about 14.6 seconds.
            levelUpTime += (int)(Time.deltaTime * 1000);
            if (levelUpTime > 14000)
            {
                level++;
                levelUpTime = 0;
            }

            foreach (Mole currentMole in mole)
            {
                HandleMoleState(currentMole);
            }

            // A hit ordinary mole shows its hit image for just over 500 ms before sinking. A boss
            // does so only after its third hit, when BossState is Third.
            for (int i = 0; i < mole.Length; i++)
            {
                if (mole[i].MoleState == MoleState.Hurt)
                {
                    if (mole[i].MoleType != MoleType.Boss)
                    {
                        mole[i].IsHit = true;
                        hurtTime[i] += (int)(Time.deltaTime * 1000);
                        if (hurtTime[i] > 500)
                        {
                            mole[i].MoleState = MoleState.HurtDown;
                            hurtTime[i] = 0;
                        }
                    }
                    else
                    {
                        if (mole[i].BossState == BossState.Third)
                        {
                            mole[i].IsHit = true;
                            hurtTime[i] += (int)(Time.deltaTime * 1000);
                            if (hurtTime[i] > 500)
                            {
                                mole[i].MoleState = MoleState.HurtDown;
                                hurtTime[i] = 0;
                            }
                        }
                    }
                }
            }

            // Pending points drain at 2 per frame in normal mode and 5 in boss mode, so a 30-point
            // hit takes 15 frames and the boss's 200 takes 40. Every award (30, 50 and 200) is a
            // multiple of its mode's step, so the counter lands exactly on 0.
            if (tempAddScore > 0)
            {
                if (GameSettings.GameMode == GameMode.General)
                {
                    score += 2;
                    tempAddScore -= 2;
                }
                else
                {
                    score += 5;
                    tempAddScore -= 5;
                }
            }
            // Restarts the mode's music whenever it is not playing, for example after the
            // countdown or a pause.
            if (GameSettings.GameMode == GameMode.Boss)
            {
                if (!BossBGM.isPlaying)
                {
                    BossBGM.Play();
                }
            }
            else
            {
                if (!NormalBGM.isPlaying)
                {
                    NormalBGM.Play();
                }
            }
        }
        else if (life <= 0)
        {
            // UpdateGame has just set Playing, so points still queued are added here, before
            // HandleGameOver sets Over and saves the best score.
            if (GameSettings.GameState != GameState.Over)
            {
                if (tempAddScore > 0)
                {
                    score += tempAddScore;
                    tempAddScore = 0;
                }
            }
            HandleGameOver();
        }
    }

    /// <summary>
    /// Called on every frame of the game-over screen. Each call sets Over, adds the frame time to
    /// delayTime, stops mole movement and stops the music; overState limits the save to the first
    /// call.
    /// </summary>
    private void HandleGameOver()
    {
        GameSettings.GameState = GameState.Over;
        // delayTime grows only here, so the guard on Play and Home counts time spent on the
        // game-over screen. Reset sets it back to 0.
        delayTime += (int)(Time.deltaTime * 1000);
        // Moles return to None at their sunk depth, and HandleMoleState is no longer reached, so
        // they stay put.
        for (int i = 0; i < mole.Length; i++)
        {
            mole[i].MoleState = MoleState.None;
            switch (mole[i].ScaleType)
            {
                case 0:
                    mole[i].MoveValue = 130;
                    break;
                case 1:
                    mole[i].MoveValue = 145;
                    break;
                case 2:
                    mole[i].MoveValue = 170;
                    break;
            }
        }
        if (overState == OverState.None)
        {
            overState = OverState.Save;
        }
        if (overState == OverState.Save)
        {
            HandleHighScore();
            overState = OverState.Complete;
        }
        if (GameSettings.GameMode == GameMode.Boss)
        {
            if (BossBGM.isPlaying)
            {
                BossBGM.Stop();
            }
        }
        else
        {
            if (NormalBGM.isPlaying)
            {
                NormalBGM.Stop();
            }
        }      
    }

    /// <summary>
    /// Handles new touches and ages the fading effects. Touch y counts from the bottom of the
    /// screen, so it is flipped to GUI coordinates, and mole rects are scaled by ScreenScale before
    /// the test.
    /// </summary>
    private void HandleInput()
    {
        for (int i = 0; i < Input.touches.Length; i++)
        {
            Vector2 mouse = Input.touches[i].position;
            Vector2 mousePos = new Vector2(mouse.x, Screen.height - Input.touches[i].position.y);
            if (Input.touches[i].phase == TouchPhase.Began)
            {
                randomHammer[i] = Convert.ToBoolean(objRandom.Next(0, 2));
                // Every mole is tested against each tap, so one tap can land on several moles
                // whose hit rects overlap.
                for (int j = 0; j < mole.Length; j++)
                {
                    if (mole[j].MoleType != MoleType.Boss)
                    {
                        HandleGeneralMole(mousePos, mole[j]);
                    }
                    else
                    {
                        HandleBossMole(mousePos, mole[j]);
                    }
                }
                // The miss sound plays on every new tap, whether or not a mole was hit.
                nohitAudio.Play();

                // The effect rect is divided by ScreenScale to return to design space, because
                // OnGUI draws under the scale matrix. It is offset 40 units up and to the left of
                // the tap.
                effectPosition[i] = new Rect((mousePos.x - 40) / GameSettings.ScreenScale.x, (mousePos.y - 40) / GameSettings.ScreenScale.y, t2dHammer1.width, t2dHammer1.height);
                isClick[i] = true;
                effectAlpha[i] = 0.5f;
            }
        }

        // Hammer effects fade by 0.015 alpha per 60 fps frame from 0.5, so each lasts about 34
        // frames.
        for (int i = 0; i < isClick.Length; i++)
        {
            if (isClick[i])
            {
                effectAlpha[i] -= 0.015f * Time.deltaTime * 60;
                if (effectAlpha[i] <= 0)
                {
                    effectAlpha[i] = 0;
                    isClick[i] = false;
                }
            }
        }

        // The +time image fades more slowly, 0.01 per frame, over about 50 frames.
        if (isAddTime)
        {
            addTimeAlpha -= 0.01f * Time.deltaTime * 60;
            if (addTimeAlpha <= 0)
            {
                addTimeAlpha = 0;
                isAddTime = false;
            }
        }

        // The last life icon blinks faster as lives fall. In normal mode it toggles every 700 ms
        // at 5 lives, 540 at 4, 380 at 3, 220 at 2 and 60 at 1. In boss mode it toggles every 500
        // ms at 3 lives, 270 at 2 and 40 at 1.
        if(GameSettings.GameMode == GameMode.General)
        {
            flickerTime += Time.deltaTime * 1000;
            if(flickerTime > (700 - ((5 - life) * 100) + ((life - 5) * 60)))
            {
                flickerTime = 0;
                isFlicker = !isFlicker;
            }
        }
        else
        {
            flickerTime += Time.deltaTime * 1000;
            if (flickerTime > (500 - ((3 - life) * 100) + ((life - 3) * 130)))
            {
                flickerTime = 0;
                isFlicker = !isFlicker;
            }
        }

    }

    /// <summary>
    /// Tests the point against the mole's unscaled Position, so it expects a point in design space.
    /// </summary>
    private bool CheckRect(Mole mole,Vector2 mouse)
    {
        if (mole.Position.Contains(mouse))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A boss needs three hits in one rise, moving None to First, First to Second and Second to
    /// Third, with a longer vibration each time. Only the third hit scores (200 points) and puts
    /// the boss in Hurt; at Third the switch has no case, so further taps do nothing.
    /// </summary>
    private void HandleBossMole(Vector2 mouse, Mole mole)
    {
        switch (mole.ScaleType)
        {
            case 0:
                tempHeight = 86;
                break;
            case 1:
                tempHeight = 102;
                break;
            case 2:
                tempHeight = 120;
                break;
        }
        // The mole must have risen far enough. MoveValue counts down from the sunk depth to 0, so
        // a front-row mole, sunk at 170, becomes hittable once MoveValue drops below 120, that is
        // 50 units up.
        if (mole.MoveValue < tempHeight)
        {
            // Unlike ordinary moles, the boss is still tested while in Hurt or HurtDown.
            if ((mole.MoleState == MoleState.Top ||
                mole.MoleState == MoleState.MoveUp ||
                mole.MoleState == MoleState.MoveDown ||
                mole.MoleState == MoleState.Hurt ||
                mole.MoleState == MoleState.HurtDown))
            {
                // The hit rect starts at the top of Position and spans Position.height minus
                // MoveValue, so it grows as the mole rises. It is scaled to screen pixels to
                // compare with the touch.
                Rect showRect = new Rect(mole.Position.x * GameSettings.ScreenScale.x, mole.Position.y * GameSettings.ScreenScale.y, t2dMole0_0.width * GameSettings.ScreenScale.x, ((mole.Position.height - mole.MoveValue) * GameSettings.ScreenScale.y));
                if (showRect.Contains(mouse))
                {
                    bossAudio.Play();
                    switch (mole.BossState)
                    {
                        case BossState.Second:
                            mole.BossState = BossState.Third;
                            mole.MoleState = MoleState.Hurt;
                            Vibrate(250);
                            tempAddScore += 200;
                            break;
                        case BossState.First:
                            mole.BossState = BossState.Second;
                            Vibrate(150);
                            break;
                        case BossState.None:
                            mole.BossState = BossState.First;
                            Vibrate(50);
                            break;
                    }

                }
            }
        }
    }

    /// <summary>
    /// An ordinary mole takes one hit per rise. It moves straight to Hurt, which is outside the
    /// hittable states tested here, so later taps in the same rise miss it.
    /// </summary>
    private void HandleGeneralMole(Vector2 mouse, Mole mole)
    {

        switch (mole.ScaleType)
        {
            case 0:
                tempHeight = 86;
                break;
            case 1:
                tempHeight = 102;
                break;
            case 2:
                tempHeight = 120;
                break;
        }
        if (mole.MoveValue < tempHeight)
        {
            if ((mole.MoleState == MoleState.Top ||
                mole.MoleState == MoleState.MoveUp ||
                mole.MoleState == MoleState.MoveDown))
            {
                Rect showRect = new Rect(mole.Position.x * GameSettings.ScreenScale.x, mole.Position.y * GameSettings.ScreenScale.y, t2dMole0_0.width * GameSettings.ScreenScale.x, ((mole.Position.height - mole.MoveValue) * GameSettings.ScreenScale.y));
                if (showRect.Contains(mouse))
                {
                    mole.MoleState = MoleState.Hurt;
                    // General adds 30 pending points and General2 adds 50. AddTime adds five
                    // seconds to the clock and shows the +time image where it was hit. Cute costs
                    // a life, with the longest vibration.
                    switch (mole.MoleType)
                    {
                        case MoleType.General:
                            normalAudio.Play();
                            Vibrate(50);
                            tempAddScore += 30;
                            break;
                        case MoleType.General2:
                            glassAudio.Play();
                            Vibrate(50);
                            tempAddScore += 50;
                            break;
                        case MoleType.AddTime:
                            timeAudio.Play();
                            Vibrate(50);
                            generalTime += 5;
                            isAddTime = true;
                            addTimeAlpha = 0.5f;
                            addTimePosition = new Vector2(mouse.x / GameSettings.ScreenScale.x, mouse.y / GameSettings.ScreenScale.y);
                            break;
                        case MoleType.Cute:
                            ScreamsAudio.Play();
                            Vibrate(350);
                            life -= 1;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Steps one mole's cycle. None waits, redraws the type and picks a new state; Bottom waits,
    /// then starts MoveUp. MoveUp rises to MoveValue 0 and Top, and Top waits, then starts
    /// MoveDown. MoveDown and HurtDown sink to the sunk depth and return to None, while Hurt is
    /// held here and timed out in UpdateGameLogic.
    /// </summary>
    private void HandleMoleState(Mole mole)
    {
        // tempMove is the fully hidden MoveValue for this row, the same depth that Reset and
        // HandleGameOver use.
        switch (mole.ScaleType)
        {
            case 0:
                tempMove = 130;
                break;
            case 1:
                tempMove = 145;
                break;
            case 2:
                tempMove = 170;
                break;
        }
        switch (mole.MoleState)
        {
            case MoleState.Bottom:
                // Every waiting state draws a fresh random delay each frame and compares it with
                // controlTime. Each waiting mole adds the frame time to that one timer, and
                // whichever mole passes its draw resets it, so several waiting moles fill it
                // several times per frame.
                int tempDelay = objRandom.Next(1200, 2100);
                controlTime += (int)(Time.deltaTime * 1000);
                if (controlTime > tempDelay)
                {
                    mole.MoleState = MoleState.MoveUp;
                    moveUpAudio.Play();
                    controlTime = 0;
                }
                break;
            case MoleState.Top:
                // A Cute mole stays up for a shorter draw, 1500 to 1999 ms instead of 1700 to
                // 2299.
                if (mole.MoleType != MoleType.Cute)
                {
                    tempDelay = objRandom.Next(1700, 2300);
                }
                else
                {
                    tempDelay = objRandom.Next(1500, 2000);
                }
                controlTime += (int)(Time.deltaTime * 1000);
                if (controlTime > tempDelay)
                {
                    mole.MoleState = MoleState.MoveDown;
                    if (mole.MoleType == MoleType.Boss)
                    {
                        laughAudio.Play();
                    }
                    else
                    {
                        moveDownAudio.Play();
                    }
                    controlTime = 0;
                }
                break;
            case MoleState.Hurt:
                break;
            case MoleState.HurtDown:
                // Only the level term is multiplied by frame time; the random 3 to 5 is added per
                // frame as it is. At level 1 and 60 fps a sinking mole moves 3.5 to 5.5 units a
                // frame.
                mole.MoveValue += objRandom.Next(3, 6) + (level * 0.5f) * Time.deltaTime * 60;
                if (mole.MoveValue > tempMove)
                {
                    mole.MoveValue = tempMove;
                    mole.MoleState = MoleState.None;
                }
                break;
            case MoleState.MoveUp:
                // Rising is faster, 5.5 to 7.5 units a frame at level 1 and 60 fps, so a front-row
                // mole climbs from 170 to 0 in about 23 to 31 frames.
                mole.MoveValue -= objRandom.Next(5, 8) + (level * 0.5f) * Time.deltaTime * 60;
                if (mole.MoveValue < 0)
                {
                    mole.MoveValue = 0;
                    mole.MoleState = MoleState.Top;
                }
                break;
            case MoleState.MoveDown:
                mole.MoveValue += objRandom.Next(3, 6) + (level * 0.5f) * Time.deltaTime * 60;
                // A boss that sinks back without reaching Third costs a life, and its hit count is
                // cleared.
                if (mole.MoveValue > tempMove)
                {
                    if (mole.MoleType == MoleType.Boss)
                    {
                        life--;
                        mole.BossState = BossState.None;
                    }
                    mole.MoveValue = tempMove;
                    mole.MoleState = MoleState.None;
                }
                break;
            case MoleState.None:
                if (mole.MoleType == MoleType.Boss)
                {
                    mole.BossState = BossState.None;
                }
                controlTime += (int)(Time.deltaTime * 1000);
                tempDelay = objRandom.Next(1500, 3000);
                if (controlTime > tempDelay)
                {
                    RandomMoleType(mole);
                    // Next(5, 7) returns 5 or 6, so the mole enters one of the two MoleState
                    // values with those numbers. IsHit is cleared so the unhit image is drawn.
                    mole.MoleState = (MoleState)objRandom.Next(5, 7);
                    mole.IsHit = false;
                    controlTime = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Picks a type by drawing an index from 0 to 99 into the mode's probability table, so each
    /// type's chance equals the share of those entries that hold its value. Boss mode also clears
    /// BossState.
    /// </summary>
    private void RandomMoleType(Mole mole)
    {
        if (GameSettings.GameMode == GameMode.Boss)
        {
            mole.MoleType = (MoleType)GameSettings.BossProbability[objRandom.Next(0, 100)];
            mole.BossState = BossState.None;
        }
        else
        {
            mole.MoleType = (MoleType)GameSettings.GeneralProbability[objRandom.Next(0, 100)];
        }
        
    }

    /// <summary>
    /// Compares score with the mode's stored best. A new best is stored, posted for signed-in
    /// users, submitted and saved. Each score threshold then unlocks its achievement and queues a
    /// popup once. Repeat calls from the various exit paths do no further work, because the best
    /// then equals score and the IsUnlocked flags are already set.
    /// </summary>
    private void HandleHighScore()
    {

        // Snapshot of score used for every comparison below.
        tempScore = score;

        if(GameSettings.GameMode == GameMode.General)
        {
            if (tempScore > GameSettings.GeneralScore)
            {

                GameSettings.GeneralScore = tempScore;

                // Guest users are not posted for; the message is built from GameString entries 26
                // to 29 around the user name and the score.
                if(!DRANORELUnityHook.isGuestUser()){
                    DRANORELUnityHook.postText(DRANORELUnityHook.getUserName() + GameSettings.GameString[(int)GameSettings.Language,26] + GameSettings.GeneralScore + GameSettings.GameString[(int)GameSettings.Language,27]
                            , "https://play.google.com/store/apps/details?id=com.taltaza.whacamole.dranorel&hl=zh-TW", GameSettings.GameString[(int)GameSettings.Language,28] + DRANORELUnityHook.getUserName() + GameSettings.GameString[(int)GameSettings.Language,29]
                            , DRANORELUnityHook.DRANORELSocialType.FACEBOOK);
                }

                // IsUnlocked entries are set to true once the achievement is unlocked, so each
                // popup and unlock happens only once, and Menu.SaveGameData keeps the flag only
                // when it runs on a new best score.
                if (!GameSettings.IsUnlocked[0])
                {
                    // English popups are built here, with the message x worked out from its
                    // length. Other languages go through AddDialog.
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint, GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 14], new Vector2(660 - (GameSettings.GameString[(int)GameSettings.Language, 14].Length * guiStyleText.fontSize) / 4, 300), guiStyleText, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,14]);
                    }

                    DRANORELUnityHook.unlockAchievement("AhyAZK7uvJR6WdA");
                    
                    GameSettings.IsUnlocked[0] = true;
                }

                // Submits the new best to the normal-mode board; boss mode submits to its own
                // identifier below.
                DRANORELUnityHook.submitScore("LOm89Qi1ZASJX", GameSettings.GeneralScore);

                Menu.SaveGameData();
            }
            // Thresholds are checked highest first, and dialogs are shown from the end of the
            // list. So for a first score of 4000 with nothing unlocked, the 2000 popup appears
            // first, then 3500, then the new-best popup.
            if (tempScore > 5000)
            {
                if (!GameSettings.IsUnlocked[3])
                {
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 17], new Vector2(660 - (GameSettings.GameString[(int)GameSettings.Language, 17].Length * guiStyleText.fontSize) / 4, 300), guiStyleText, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,17]);
                    }

                    DRANORELUnityHook.unlockAchievement("A7tsZ6COED7sG2Q");
                    GameSettings.IsUnlocked[3] = true;
                }
            }
            if (tempScore > 3500)
            {
                if (!GameSettings.IsUnlocked[2])
                {
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 16], new Vector2(660 - (GameSettings.GameString[(int)GameSettings.Language, 16].Length * guiStyleText.fontSize) / 4, 300), guiStyleText, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,16]);
                    }

                    DRANORELUnityHook.unlockAchievement("APjrBfxkvtUWIib");
                    GameSettings.IsUnlocked[2] = true;
                }
            }
            if (tempScore > 2000)
            {
                if (!GameSettings.IsUnlocked[1])
                {
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 15], new Vector2(660 - (GameSettings.GameString[(int)GameSettings.Language, 15].Length * guiTitle.fontSize) / 4, 310), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton, true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,15]);
                    }

                    DRANORELUnityHook.unlockAchievement("A6Z1mOZfRDEcDT9");
                    GameSettings.IsUnlocked[1] = true;
                }
            }
        }
        else
        {
            // Boss mode keeps its own best in BossScore, and IsUnlocked[4] marks its first new
            // best.
            if (tempScore > GameSettings.BossScore)
            {

                GameSettings.BossScore = tempScore;

                if(!DRANORELUnityHook.isGuestUser()){
                    DRANORELUnityHook.postText(DRANORELUnityHook.getUserName() + GameSettings.GameString[(int)GameSettings.Language,26] + GameSettings.BossScore + GameSettings.GameString[(int)GameSettings.Language,27]
                            , "https://play.google.com/store/apps/details?id=com.taltaza.whacamole.dranorel&hl=zh-TW", GameSettings.GameString[(int)GameSettings.Language,28] + DRANORELUnityHook.getUserName() + GameSettings.GameString[(int)GameSettings.Language,29]
                            , DRANORELUnityHook.DRANORELSocialType.FACEBOOK);
                }

                if (!GameSettings.IsUnlocked[4])
                {
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 18], new Vector2(680 - (GameSettings.GameString[(int)GameSettings.Language, 18].Length * guiTitle.fontSize) / 4, 310), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,18]);
                    }

                    DRANORELUnityHook.unlockAchievement("AUkkp2JbI4omshP");
                    GameSettings.IsUnlocked[4] = true;
                }

                DRANORELUnityHook.submitScore("Lgs8ZkvVAmPZ9", GameSettings.BossScore);

                Menu.SaveGameData();
            }
            // Boss thresholds follow the same highest-first order as normal mode, with IsUnlocked
            // 4 to 7 reserved for boss mode.
            if (tempScore > 12000)
            {
                if (!GameSettings.IsUnlocked[7])
                {
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 21], new Vector2(660 - (GameSettings.GameString[(int)GameSettings.Language, 21].Length * guiStyleText.fontSize) / 4, 300), guiStyleText, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,21]);
                    }

                    DRANORELUnityHook.unlockAchievement("ASYckEitEfipkGz");
                    GameSettings.IsUnlocked[7] = true;
                }
            }
            if (tempScore > 8000)
            {
                if (!GameSettings.IsUnlocked[6])
                {
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 20], new Vector2(655 - (GameSettings.GameString[(int)GameSettings.Language, 20].Length * guiTitle.fontSize) / 4, 310), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,20]);
                    }

                    DRANORELUnityHook.unlockAchievement("ALucFkcNMrHI2Qd");
                    GameSettings.IsUnlocked[6] = true;
                }
            }
            if (tempScore > 4000)
            {
                if (!GameSettings.IsUnlocked[5])
                {
                    if (GameSettings.Language == SupportLanguage.English)
                    {
                        dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(515, 190), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 19], new Vector2(680 - (GameSettings.GameString[(int)GameSettings.Language, 19].Length * guiTitle.fontSize) / 4, 310), guiTitle, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                    }
                    else
                    {
                        AddDialog(GameSettings.GameString[(int)GameSettings.Language,19]);
                    }

                    DRANORELUnityHook.unlockAchievement("AoV3X3MY0KLaNDY");
                    GameSettings.IsUnlocked[5] = true;
                }
            }
        }
    }

    /// <summary>
    /// Builds the popup for the two Chinese languages, placing the message at x 640 minus 30 per
    /// character, so an 8-character message starts at x 400. For any other language nothing is
    /// added.
    /// </summary>
    private void AddDialog(string message)
    {
        switch (GameSettings.Language)
        {
            case SupportLanguage.Chinese_TW:
            case SupportLanguage.Chinese_CN:
                dialogs.Add(new GUIDialog(new GUIButton(new Rect(480, 420, t2dBtn.width, t2dBtn.height), t2dBtn), t2dHint,  GameSettings.GameString[(int)GameSettings.Language, 11], new Vector2(595, 190), guiTitle, message, new Vector2(640 - message.Length * 30, 300), guiStyleText, GameSettings.GameString[(int)GameSettings.Language, 8], new Vector2(618, 432), guiStyleButton,true) { ButtonAudio = ButtonAudio });
                break;
        }
    }

    /// <summary>
    /// Converts a source rect measured in texture pixels from the top into the normalized,
    /// bottom-up coordinates that GUI.DrawTextureWithTexCoords takes. x and width are divided by
    /// the texture width, and y becomes 1 minus the rect's bottom edge over the texture height.
    /// </summary>
    private void DrawTextureWithTexCoords(Rect destRect, Rect sourceRect, Texture tex)
    {
        // Calculate and set the texture coordinates for the GUI.
        int w = tex.width;
        int h = tex.height;
        sourceRect.x /= w;
        sourceRect.y = 1 - (sourceRect.y + sourceRect.height) / h;
        sourceRect.width /= w;
        sourceRect.height /= h;
        GUI.DrawTextureWithTexCoords(destRect, tex, sourceRect);
    }
    /// <summary>
    /// Fills a rect with one colour by making a 1x1 texture and setting it as the skin's box
    /// background, which stays set for later boxes.
    /// </summary>
    private void DrawQuad(Rect position, Color color)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
    }

    /// <summary>
    /// Draws the risen part of the mole, then the hole over it. ShowArea and the destination both
    /// use the negative height MoveValue minus Position.height. For a full-size texture 200 high
    /// with MoveValue 50, the source y of 150 and height -150 become UV y 1 and height -0.75, and
    /// the destination starts at the bottom of Position with height -150, so the top three quarters
    /// of the image show.
    /// </summary>
    private void DrawMole(Mole mole, int index)
    {
        mole.ShowArea = new Rect(0, mole.Position.height - mole.MoveValue, t2dMole0_0.width, mole.MoveValue - mole.Position.height);
        if (mole.MoleType != MoleType.Boss)
        {
            // Ordinary moles pick their image by type and hit flag; the boss picks by BossState,
            // so its image changes with each counted hit.
            DrawTextureWithTexCoords(new Rect(mole.Position.x, (mole.Position.y + mole.Position.height), t2dMole0_0.width, (mole.MoveValue - mole.Position.height)), mole.ShowArea, t2dMole[(int)mole.MoleType, Convert.ToInt32(mole.IsHit)]);
        }
        else
        {
            DrawTextureWithTexCoords(new Rect(mole.Position.x, (mole.Position.y + mole.Position.height), t2dMole0_0.width, (mole.MoveValue - mole.Position.height)), mole.ShowArea, t2dMoleBoss[(int)mole.BossState]);
        }
        if (GameSettings.GameMode == GameMode.General)
        {
            GUI.DrawTexture(holePosition[index], t2dHole);
        }
        else
        {
            GUI.DrawTexture(holePosition[index], t2dBossHole);
        }
    }

    /// <summary>
    /// Draws in design units under a scale matrix from GameSettings.ScreenScale. Later draws cover
    /// earlier ones, so the layers go background, moles, HUD, then the pause, game-over or help
    /// overlay, and finally the top dialog.
    /// </summary>
    private void OnGUI()
    {
        GUI.matrix = Matrix4x4.Scale(GameSettings.ScreenScale);
        if(GameSettings.CurrentScreen == ScreenState.Game)
        {
            if(GameSettings.GameMode == GameMode.General)
            {
                GUI.DrawTexture(new Rect(0, 0, t2dBackground.width, t2dBackground.height), t2dBackground);
            }
            else
            {
                GUI.DrawTexture(new Rect(0, 0, t2dBossBackground.width, t2dBossBackground.height), t2dBossBackground);
            }

            // The back row is drawn right to left, then the middle, then the front, so nearer
            // moles and holes cover farther ones.
            DrawMole(mole[3], 3);
            DrawMole(mole[2], 2);
            DrawMole(mole[1], 1);
            DrawMole(mole[0], 0);
            DrawMole(mole[6], 6);
            DrawMole(mole[5], 5);
            DrawMole(mole[4], 4);
            DrawMole(mole[7], 7);
            DrawMole(mole[8], 8);
            DrawMole(mole[9], 9);
            DrawMole(mole[10], 10);

            btnPause.Draw();

            if(GameSettings.GameState == GameState.Playing)
            {
                // Effects are drawn only while playing. A mirrored hammer is drawn with width -300
                // from x + 150, which flips the image horizontally.
                for (int i = 0; i < effectPosition.Length; i++)
                {
                    if (effectAlpha[i] != 0)
                    {
                        if(!randomHammer[i])
                        {
                            Graphics.DrawTexture(new Rect(effectPosition[i].x - 30, effectPosition[i].y - 100, 300, 200), t2dHammer2, new Rect(0, 0, 1, 1), 0, 0, 0, 0, new Color(0.5f, 0.5f, 0.5f, effectAlpha[i]));
                        }

                        if(randomHammer[i])
                        {
                            Graphics.DrawTexture(new Rect(effectPosition[i].x + 150, effectPosition[i].y - 100, -300, 200), t2dHammer2, new Rect(0, 0, 1, 1), 0, 0, 0, 0, new Color(0.5f, 0.5f, 0.5f, effectAlpha[i]));
                        }
                    }
                }
            }
            if (GameSettings.GameMode == GameMode.General)
            {
                Graphics.DrawTexture(new Rect(GameSettings.ScreenWidth - t2dNormalScore.width, 0, t2dNormalScore.width, t2dNormalScore.height), t2dNormalScore);
                // The +time image is drawn on every frame in normal mode and is only visible while
                // addTimeAlpha is above 0.
                Graphics.DrawTexture(new Rect(addTimePosition.x, addTimePosition.y, t2dAddTime.width, t2dAddTime.height), t2dAddTime, new Rect(0, 0, 1, 1), 0, 0, 0, 0, new Color(0.5f, 0.5f, 0.5f, addTimeAlpha));
            }
            else
            {
                Graphics.DrawTexture(new Rect(GameSettings.ScreenWidth - t2dBossScore.width, 0, t2dBossScore.width, t2dBossScore.height), t2dBossScore);
            }

            // The score label moves 25 units left for each digit after the first, so 1234 starts
            // at x 1035.
            GUI.Label(new Rect(1110 - ((score.ToString().Length - 1) * 25), 60, 20, 20), score.ToString(), guiScoreRed50pt);

            if (time > 0)
            {
                // Index 0 draws t2dNumber3 and index 2 draws t2dNumber1. Each rect is shifted left
                // and up by half the texture size times the current scale, so the digit grows
                // outward from its numRect position.
                for (int i = 0; i < 3; i++)
                {
                    Graphics.DrawTexture(new Rect(numRect[i].x - ((t2dNumber3.width / 2) * numScales[i]), numRect[i].y - ((t2dNumber3.height / 2) * numScales[i]), numRect[i].width * numScales[i], numRect[i].height * numScales[i]), t2dNumber[2 - i], new Rect(0, 0, 1, 1), 0, 0, 0, 0, new Color(0.5f, 0.5f, 0.5f, numAlphas[i]));
                }

                // GO1 and GO2 both use index 3, and GO2 is never grown, so GO2 keeps the size and
                // alpha reached during GO1.
                if (backwardState == BackwardState.GO1)
                {
                    Graphics.DrawTexture(new Rect(numRect[3].x - (75 * numScales[3]), numRect[3].y - (180 * numScales[3]), numRect[3].width * numScales[3], numRect[3].height * numScales[3]), t2dHammer1, new Rect(0, 0, 1, 1), 0, 0, 0, 0, new Color(0.5f, 0.5f, 0.5f, numAlphas[3]));
                }
                else if (backwardState == BackwardState.GO2)
                {
                    Graphics.DrawTexture(new Rect(numRect[3].x - (75 * numScales[3]), numRect[3].y - (180 * numScales[3]), numRect[3].width * numScales[3], numRect[3].height * numScales[3]), t2dHammer2, new Rect(0, 0, 1, 1), 0, 0, 0, 0, new Color(0.5f, 0.5f, 0.5f, numAlphas[3]));
                }

            }

            // The clock is drawn twice in white, offset two units each way, then once in black on
            // top, which gives an outlined number.
            if (GameSettings.GameMode == GameMode.General)
            {
                GUI.Label(new Rect(588, 6, 100, 100), generalTime.ToString(), guiTimeWhite);
                GUI.Label(new Rect(592, 10, 100, 100), generalTime.ToString(), guiTimeWhite);
                GUI.Label(new Rect(590, 8, 100, 100), generalTime.ToString(), guiTimeBlack);
            }


            // Icons sit 70 units apart starting at x 30, and the last one is drawn only while
            // isFlicker is set.
            if (life > 0)
            {
                switch (life)
                {
                    case 1:
                        if (isFlicker)
                        {
                            GUI.DrawTexture(new Rect(30, 25, t2dLife.width, t2dLife.height), t2dLife); //X First
                        }
                        break;
                    case 2:
                        GUI.DrawTexture(new Rect(30, 25, t2dLife.width, t2dLife.height), t2dLife); //X First
                        if (isFlicker)
                        {
                            GUI.DrawTexture(new Rect(100, 25, t2dLife.width, t2dLife.height), t2dLife); //X second
                        }
                        break;
                    case 3:
                        GUI.DrawTexture(new Rect(30, 25, t2dLife.width, t2dLife.height), t2dLife); //X First
                        GUI.DrawTexture(new Rect(100, 25, t2dLife.width, t2dLife.height), t2dLife); //X second
                        if (isFlicker)
                        {
                            GUI.DrawTexture(new Rect(170, 25, t2dLife.width, t2dLife.height), t2dLife); //X third
                        }
                        break;
                    case 4:
                        GUI.DrawTexture(new Rect(30, 25, t2dLife.width, t2dLife.height), t2dLife); //X First
                        GUI.DrawTexture(new Rect(100, 25, t2dLife.width, t2dLife.height), t2dLife); //X second
                        GUI.DrawTexture(new Rect(170, 25, t2dLife.width, t2dLife.height), t2dLife); //X third
                        if (isFlicker)
                        {
                            GUI.DrawTexture(new Rect(240, 25, t2dLife.width, t2dLife.height), t2dLife); //X forth
                        }
                        break;
                    case 5:
                        GUI.DrawTexture(new Rect(30, 25, t2dLife.width, t2dLife.height), t2dLife); //X First
                        GUI.DrawTexture(new Rect(100, 25, t2dLife.width, t2dLife.height), t2dLife); //X second
                        GUI.DrawTexture(new Rect(170, 25, t2dLife.width, t2dLife.height), t2dLife); //X third
                        GUI.DrawTexture(new Rect(240, 25, t2dLife.width, t2dLife.height), t2dLife); //X forth
                        if (isFlicker)
                        {
                            GUI.DrawTexture(new Rect(310, 25, t2dLife.width, t2dLife.height), t2dLife); //X fifth
                        }
                        break;
                }
            }

            // The panel, its labels and the three buttons all move with pauseTempY. The buttons'
            // Position.y is rewritten here each frame so they follow the panel.
            if (GameSettings.GameState == GameState.Pause)
            {
                GUI.DrawTexture(new Rect(0, 0, GameSettings.ScreenWidth, GameSettings.ScreenHeight), t2dMask);
                Graphics.DrawTexture(new Rect(GameSettings.ScreenWidth / 2 - t2dPause.width / 2 + 50, GameSettings.ScreenHeight / 2 - t2dPause.height / 2 + pauseTempY, t2dPause.width, t2dPause.height), t2dPause);
                btnResume.Position.y = 190 + pauseTempY;
                btnQuit.Position.y = 440 + pauseTempY;
                btnRePlay.Position.y = 315 + pauseTempY;
                btnResume.Draw();
                btnQuit.Draw();
                btnRePlay.Draw();
                switch (GameSettings.Language)
                {
                    case SupportLanguage.English:
                        GUI.Label(new Rect(538, 200 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 1], guiStyleButton);
                        GUI.Label(new Rect(552, 325 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 0], guiStyleButton);
                        GUI.Label(new Rect(566, 455 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 9], guiStyleButton);
                        GUI.Label(new Rect(510, 45 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 7], guiPauseRed100);
                        break;
                    case SupportLanguage.Chinese_TW:
                    case SupportLanguage.Chinese_CN:
                        GUI.Label(new Rect(510, 200 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 1], guiStyleButton);
                        GUI.Label(new Rect(510, 328 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 0], guiStyleButton);
                        GUI.Label(new Rect(542, 452 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 9], guiStyleButton);
                        GUI.Label(new Rect(530, 45 + pauseTempY, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 7], guiPauseRed100);

                        break;
                }
            }

            // Game-over overlay: a dimming mask, the score panel, the final score and the Play and
            // Home buttons.
            if (GameSettings.GameState == GameState.Over)
            {
                GUI.DrawTexture(new Rect(0, 0, GameSettings.ScreenWidth, GameSettings.ScreenHeight), t2dMask);
                GUI.DrawTexture(new Rect(640 - t2dScorePlane.width / 2, 117, t2dScorePlane.width, t2dScorePlane.height), t2dScorePlane);
                btnPlay.Draw();
                btnHome.Draw();
                switch (GameSettings.Language)
                {
                    case SupportLanguage.English:
                        GUI.Label(new Rect(420, 220, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 3], guiStyleText);
                        GUI.Label(new Rect(640, 218, 100, 20), score.ToString(), guiStyleNumber);
                        GUI.Label(new Rect(520, 325, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 2], guiStyleButton);
                        GUI.Label(new Rect(580, 445, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 9], guiStyleButton);
                        break;
                    case SupportLanguage.Chinese_TW:
                    case SupportLanguage.Chinese_CN:
                        GUI.Label(new Rect(420, 220, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 3], guiStyleText);
                        GUI.Label(new Rect(640, 218, 100, 20), score.ToString(), guiStyleNumber);
                        GUI.Label(new Rect(520, 320, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 2], guiStyleButton);
                        GUI.Label(new Rect(550, 442, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 9], guiStyleButton);
                        break;
                }
            }
        
            // The help image matches the mode. The Chinese OK label is centred by shifting it left
            // 12.5 units per character.
            if(GameSettings.GameState == GameState.Help)
            {
                GUI.DrawTexture(new Rect(0, 0, GameSettings.ScreenWidth, GameSettings.ScreenHeight), t2dMask);
                if(GameSettings.GameMode == GameMode.General)
                {
                    GUI.DrawTexture(new Rect(0, 360 - t2dHelpNormal.height / 2, t2dHelpNormal.width, t2dHelpNormal.height), t2dHelpNormal);
                }
                else
                {
                    GUI.DrawTexture(new Rect(0, 360 - t2dHelpBoss.height / 2, t2dHelpBoss.width, t2dHelpBoss.height), t2dHelpBoss);
                }
                btnOk.Draw();
                switch (GameSettings.Language)
                {
                    case SupportLanguage.English:
                        GUI.Label(new Rect(630, 495, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 10], guiStyleButton);
                        break;
                    case SupportLanguage.Chinese_TW:
                    case SupportLanguage.Chinese_CN:
                        GUI.Label(new Rect(615 - (GameSettings.GameString[(int)GameSettings.Language, 10].Length * 25 / 2), 495, 100, 20), GameSettings.GameString[(int)GameSettings.Language, 10], guiStyleButton);
                        break;
                }
            }


            // Only the last dialog is drawn, matching Update, which updates only the last one.
            if (GameSettings.DialogState == DialogState.Stop)
            {
                if (dialogs.Count > 0)
                {
                    dialogs[dialogs.Count - 1].Show();
                }
            }

        }
    }
}

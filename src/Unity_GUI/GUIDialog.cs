/*
 * Shows a modal panel that drops in vertically and, for action dialogs, bounces and slides back
 * out; every drawn element shares one vertical offset. Each constructor centers the panel, sets
 * the global dialog state to Stop and increments a shared counter. Closing decrements the counter,
 * removes the instance from Game.dialogs and restores Resume only when no other dialog remains.
 * Update must run each frame to advance the animation and forward input to the button, and Show
 * draws using the same offset.
 */
namespace Unity_GUI {
	using System;
	using UnityEngine;

	public class GUIDialog {
		/// <summary>
		/// Number of open dialogs across all instances, used so the game resumes only after the
		/// last one closes.
		/// </summary>
		public static int Count = 0;
		public GUIButton Button;
		public Rect PanelPosition;
		public GUIStyle guiTitle;
		public GUIStyle guiMessage;
		public GUIStyle guiButton;
		public Texture t2dPanel;
		public String titleText;
		public String messageText;
		public String btnText;
		public Vector2 TitlePosition;
		public Vector2 MessagePosition;
		public Vector2 TextPosition;
		public AudioSource ButtonAudio;
		public Boolean IsAction;

		private Boolean isComplete = false;
		private TransformState state;
		/// <summary>
		/// Vertical pixel offset added to every drawn element; -700 starts the panel above its
		/// centered place so it drops in.
		/// </summary>
		private float tempY = -700;
		/// <summary>
		/// Grows during the drop so it accelerates, and is never reset, so the exit slide reuses
		/// the accumulated value.
		/// </summary>
		private float speed = 1;

		public GUIDialog (GUIButton button, Texture t2dPanel, String message,
			Vector2 messagePosition, GUIStyle guiMessage, String btnText,
			Vector2 textPosition, GUIStyle guiButton)
		{
			this.Button = button;
			this.t2dPanel = t2dPanel;
			messageText = message;
			MessagePosition = messagePosition;
			this.guiMessage = guiMessage;
			this.btnText = btnText;
			TextPosition = textPosition;
			this.guiButton = guiButton;

			// Wired even though IsAction is false here, so a click closes this dialog immediately.
			Button.OnClick = new EventHandler (OkAction);
			IsAction = false;

			PanelPosition = new Rect ((GameSettings.ScreenWidth - t2dPanel.width) / 2, 
			                          (GameSettings.ScreenHeight - t2dPanel.height) / 2,
			                          t2dPanel.width,
			                          t2dPanel.height);

			state = TransformState.Complete;
			GameSettings.DialogState = DialogState.Stop;
			Count++;
			// Starting at rest skips the drop-in; the first Update clamps to 0 and marks entry
			// complete.
			tempY = 0;
		}

		public GUIDialog (GUIButton button, Texture t2dPanel, String title,
			Vector2 titlePosition, GUIStyle guiTitle, String message,
			Vector2 messagePosition, GUIStyle guiMessage, String btnText,
			Vector2 textPosition, GUIStyle guiButton, Boolean isAction)
		{
			this.t2dPanel = t2dPanel;
			titleText = title;
			TitlePosition = titlePosition;
			this.guiTitle = guiTitle;
			messageText = message;
			MessagePosition = messagePosition;
			this.guiMessage = guiMessage;
			this.btnText = btnText;
			TextPosition = textPosition;
			this.guiButton = guiButton;
			Button = button;
			// Without isAction the button's existing OnClick is kept, so OkAction is not what
			// closes this dialog.
			if (isAction)
				Button.OnClick = new EventHandler (OkAction);
			PanelPosition = new Rect ((GameSettings.ScreenWidth - t2dPanel.width) / 2, 
			                          (GameSettings.ScreenHeight - t2dPanel.height) / 2,
			                          t2dPanel.width,
			                          t2dPanel.height);
			GameSettings.DialogState = DialogState.Stop;
			Count++;
			IsAction = isAction;
			state = TransformState.Complete;
		}

		public GUIDialog (GUIButton button, Rect position, Texture t2dPanel, String title,
			Vector2 titlePosition, GUIStyle guiTitle, String message,
			Vector2 messagePosition, GUIStyle guiMessage, String btnText,
			Vector2 textPosition, GUIStyle guiButton, Boolean isAction) : this (button, t2dPanel, title, titlePosition, guiTitle, message,
				messagePosition, guiMessage, btnText,
				textPosition, guiButton, isAction)
		{
			// Overrides the centered rectangle computed by the chained constructor.
			this.PanelPosition = position;

		}


		private void OkAction (System.Object sender, EventArgs e)
		{
			// For action dialogs the click only starts the exit animation; cleanup happens in
			// Update when it ends.
			if (IsAction) {
				state = TransformState.FadeIn;
			}
			ButtonAudio.Play ();

            if (Menu.isShowSocial == ShowStep.Complete || !GameSettings.NoFirstPlay)
            {
                // Setting the flag first means the first-play condition can trigger the login only
                // once.
                GameSettings.NoFirstPlay = true;
                DRANORELUnityHook.login(DRANORELUnityHook.DRANORELSocialType.FACEBOOK);
            }
			if (!IsAction) {
				Button.Enabled = Button.Visible = false;
				GameSettings.DialogState = DialogState.Resume;
				Count--;
				// Closing mirrors the end of the exit animation in Update; a remaining dialog puts
				// the state back to Stop.
				Game.dialogs.Remove (this);
				if (Count > 0)
					GameSettings.DialogState = DialogState.Stop;
			}
		}

		public void Update ()
		{
			if (Button.Enabled) {
				if (!isComplete) {
					// Multiplying by deltaTime*60 scales per-frame steps to 60 fps; at 60 fps the
					// first step is 12 px and speed rises 0.5 per frame.
					tempY += 12 * speed * Time.deltaTime * 60;
					speed += 0.5f * Time.deltaTime * 60;
					if (tempY >= 0) {
						tempY = 0;
						isComplete = true;
					}
				}
				// The button gets no input until the drop has finished.
				if (isComplete) {
					Button.Update ();
				}
				// Exit in two phases: sink to +30 at 2.5 px per 60 fps frame, then slide up at
				// 6*speed until -700.
				if (state == TransformState.FadeIn) {
					tempY += 2.5f * Time.deltaTime * 60;
					if (tempY >= 30) {
						tempY = 30;
						state = TransformState.FadeOut;
					}
				}
				if (state == TransformState.FadeOut) {
					tempY -= 6 * speed * Time.deltaTime * 60;
					if (tempY <= -700) {
						tempY = -700;
						state = TransformState.Complete;
						Button.Enabled = Button.Visible = false;
						GameSettings.DialogState = DialogState.Resume;
						Count--;
						Game.dialogs.Remove (this);
						if (Count > 0)
							GameSettings.DialogState = DialogState.Stop;
					}
				}
			}
		}

		public void Show ()
		{
			if (Button.Visible) {
				GUI.DrawTexture (new Rect (GameSettings.ScreenWidth / 2 - t2dPanel.width / 2, 
										   GameSettings.ScreenHeight / 2 - t2dPanel.height / 2 + tempY,
				                           t2dPanel.width,
				                           t2dPanel.height), t2dPanel);
				if (guiTitle != null) {
					GUI.Label (new Rect (TitlePosition.x, TitlePosition.y + tempY, 100, 20), titleText, guiTitle);
				}
				GUI.Label (new Rect (MessagePosition.x, MessagePosition.y + tempY, 100, 20), messageText, guiMessage);
				if (IsAction) {
					// Recentered every frame, 110 px below the screen center plus the offset, so
					// the button moves with the panel.
					Button.Position = new Rect (GameSettings.ScreenWidth / 2 - Button.Texture.width / 2, 110 + GameSettings.ScreenHeight / 2 - Button.Texture.height / 2 + tempY, Button.Texture.width, Button.Texture.height); 
				}
				Button.Draw ();
				GUI.Label (new Rect (TextPosition.x, TextPosition.y + tempY, 100, 20), btnText, guiButton);
			}
		}
	}
}

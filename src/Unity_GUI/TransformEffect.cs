/*
 * Zooms a mask texture around the screen centre. Setting TransformState to FadeIn starts it: Scale
 * shrinks from 20 to 1 at a growing Speed, then FadeOut grows it back to 20, resets Speed and ends
 * at Complete, where Draw shows nothing. Update must run each frame and Draw during OnGUI.
 */
using UnityEngine;
namespace Unity_GUI{
	/// <summary>
	/// Transform = Fade In Or Fade Out.
	/// </summary>
	public class TransformEffect {
		public TransformState TransformState;
		public Texture t2dMask;
		public float Scale;
		public Rect Position;
		public float Speed=1;
		public TransformEffect(Texture t2dMask){
			this.t2dMask=t2dMask;
			this.TransformState=TransformState.Complete;
			Scale=20;
		}
		public void Update(){
			switch(this.TransformState){
			case TransformState.FadeIn:
				// The step is scaled by Time.deltaTime*60, so at 60 fps the first step is 0.35,
				// and Speed rises by 0.03 per frame.
				Scale-=0.35f*Speed*Time.deltaTime*60;
				Speed+=0.03f*Time.deltaTime*60;
				if(Scale<=1){
					Scale=1;
					this.TransformState=TransformState.FadeOut;
				}
				break;
			case TransformState.FadeOut:
				Scale+=0.35f*Speed*Time.deltaTime*60;
				if(Scale>=20){
					Scale=20;
					this.TransformState=TransformState.Complete;
					Speed=1;
				}
				break;
			}
		}
		public void Draw(){
			if(this.TransformState!=TransformState.Complete){
				Graphics.DrawTexture(new Rect(GameSettings.ScreenWidth/2-t2dMask.width/2*Scale,
				                              GameSettings.ScreenHeight/2-t2dMask.height/2*Scale,
				                              t2dMask.width*Scale,t2dMask.height*Scale),t2dMask);
			}
		}
	}
}

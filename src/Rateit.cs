/*
 * Shows a prompt that slides to mid-screen on Start. A press on rate opens a URL and closes the
 * prompt, and a press on cancel, if it is assigned, closes it.
 */
using System;

public class Rateit : UnityEngine.MonoBehaviour    
{
	public UnityEngine.GUITexture rate;
	public UnityEngine.GUITexture cancel;
	
	public virtual   void Start() {
		iTween.MoveTo(this.gameObject, new Boo.Lang.Hash() { { "y", 0.5f }, { "time", 0.5f } });
	}
	
	public virtual   void Update() {
		PlayerMouseControl();
	}
	
	public virtual   void PlayerMouseControl() {
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			if (this.rate.HitTest(UnityEngine.Input.mousePosition))
			{
				UnityEngine.Application.OpenURL("market://details?id=YOUR_APP_ID");
				UnityEngine.Object.Destroy(this.gameObject);
			}
			else if (cancel != null)
			{	
				if (this.cancel.HitTest(UnityEngine.Input.mousePosition)) UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
}

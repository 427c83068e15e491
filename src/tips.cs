/*
 * A level tips panel that slides to height 0.5 on start and loads the level picture and props
 * picture for GlobalVars.level. Clicking x destroys the panel. Clicking a visible start button
 * swaps its texture, plays the click sound and loads the "Loading" scene. SetMode records the
 * chosen mode, shows its texture and locks or unlocks start. SetProps picks the props picture for
 * that mode.
 */
using UnityEngine;
using System.Collections;

public class Tips : MonoBehaviour {
	
	private GameObject pivot;
	private float y;
	public GUITexture x;
	private AudioClip click;
	public GUITexture levels;
	public GUITexture gameMode;
	public Texture mode1;
	public Texture mode2;
	public Texture mode3;
	public GUITexture start;
	public Texture sstart;
	public GUITexture unlock1;
	public GUITexture unlock2;
	public GUITexture levelProps;
	
	// Use this for initialization
	public void Start () {
		// Both unlock notices begin hidden, and SetMode shows one of them when a locked mode is
		// chosen.
		unlock1.gameObject.active = false;
		unlock2.gameObject.active = false;
		levels.texture = Resources.Load("Menu/MLevel"+GlobalVars.level) as Texture;
		levelProps.texture = Resources.Load("Menu/level"+GlobalVars.level+"Props") as Texture;
		click = Resources.Load("SelectClick") as AudioClip;
		Hashtable ht = new Hashtable();
		ht.Add("y", 0.5f);
		ht.Add("time", 0.5f);
		iTween.MoveTo( gameObject, ht);
	}
	
	// Update is called once per frame
	public void Update () {
		PlayerMouseControl ();
	}
	
	public void PlayerMouseControl() {
		if(Input.GetMouseButtonDown(0)) {
			if (x.HitTest(Input.mousePosition)) {
				Destroy(gameObject);
			} 
			else if (start.HitTest(Input.mousePosition) && start.gameObject.active) {
				start.texture = sstart;
				if(GlobalVars.sound)
					audio.PlayOneShot(click);
				Application.LoadLevel("Loading");
			}
		}	
		
	}
	
	/// <summary>
	/// Modes 2 and 3 stay locked, with start hidden and an unlock notice shown, until the saved
	/// level value is 3 or the "-2" value is 1. An unlocked mode shows start and hides both notices.
	/// </summary>
	public void SetMode(int mode){
		GlobalVars.mode = mode;
		start.gameObject.active = true;
		unlock1.gameObject.active = false;
		unlock2.gameObject.active = false;
		switch (mode){
		case 1:
			gameMode.texture =mode1;
			start.gameObject.active = true;
			unlock1.gameObject.active = false;
			unlock2.gameObject.active = false;
			SetProps(true);
		  break;
		 case 2:
			gameMode.texture =mode2;
			if(PlayerPrefs.GetInt("Level"+GlobalVars.level)!=3){
				unlock1.gameObject.active = true;
				unlock2.gameObject.active = false;
				start.gameObject.active = false;
			}
			SetProps(false);
		  break;
		 case 3:
			gameMode.texture =mode3;
			if(PlayerPrefs.GetInt("Level"+GlobalVars.level+"-2")!=1){
				unlock2.gameObject.active = true;
				unlock1.gameObject.active = false;
				start.gameObject.active = false;
			}
			SetProps(false);
		  break;
		}
	}
	
	public void SetProps(bool flag){
		// Mode 1 uses the plain props picture and modes 2 and 3 use the "-1Props" one; for level 2
		// that is "Menu/level2-1Props".
		if(flag)
			levelProps.texture = Resources.Load("Menu/level"+GlobalVars.level+"Props") as Texture;
		else
			levelProps.texture = Resources.Load("Menu/level"+GlobalVars.level+"-1Props") as Texture;
	}
}

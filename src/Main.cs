/*
 * Runs a title screen. Awake tunes quality to the screen width. Start hides the play, credits and
 * social buttons and starts the Menu coroutine, which reveals them one at a time. Update sends
 * left-mouse input to PlayerMouseControl unless BannerSysVars.loadedBanner is set, and Escape
 * quits. A press swaps in the pressed texture and plays the click. The release puts back the
 * textures cached in Start and loads the Levels scene if the pointer is over play.
 */
using System;

public class Main : UnityEngine.MonoBehaviour    
{
	public UnityEngine.GUITexture play;
	public UnityEngine.GUITexture credits;
	public UnityEngine.Texture2D splay;
	public UnityEngine.Texture2D scredits;
	
	private UnityEngine.Texture2D oplay;
	private UnityEngine.Texture2D ocredits;
	
	UnityEngine.AudioClip click;
	
	public UnityEngine.GUITexture twitter;
	public UnityEngine.GUITexture facebook;
	
	public virtual   void Awake() 
	{
		useGUILayout = false;
		// A timeout of -1 keeps the screen from dimming while the menu waits for input.
		UnityEngine.Screen.sleepTimeout = -1;
		// Screens 854 pixels wide or less drop texture resolution, since a limit of 2 skips two
		// mip levels and gives quarter size. Screens wider than 1500 get 2x anti-aliasing, and
		// widths in between keep the defaults.
		if (UnityEngine.Screen.width <= 854) UnityEngine.QualitySettings.masterTextureLimit = 2; else if (UnityEngine.Screen.width > 1500) UnityEngine.QualitySettings.antiAliasing = 2;
	}
	
	public virtual   void Start() 
	{
		// The originals are cached before any press so the mouse-up branch can restore them.
		oplay = (UnityEngine.Texture2D) play.texture;
		ocredits = (UnityEngine.Texture2D) credits.texture;
		play.gameObject.active = false;
		credits.gameObject.active = false;
		twitter.gameObject.active = false;
		facebook.gameObject.active = false;
		
		click = (UnityEngine.AudioClip) UnityEngine.Resources.Load("SelectClick");
		
		StartCoroutine("Menu");
		
		if (UnityEngine.PlayerPrefs.GetInt("Music") == 0) audio.Play();
	}
	
	public virtual   void Update() 
	{
		if (!BannerSysVars.loadedBanner) PlayerMouseControl();
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)) UnityEngine.Application.Quit();
	}
	
	public virtual   void PlayerMouseControl() 
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			// Presses are ignored while a Credits clone, spawned just below, is in the scene.
			if ((play.gameObject.active && play.HitTest(UnityEngine.Input.mousePosition)) && UnityEngine.GameObject.Find("Credits(Clone)") == null)
			{
				play.texture = splay;
				if (GlobalVars.sound) audio.PlayOneShot(click);
			}
			if ((credits.gameObject.active && credits.HitTest(UnityEngine.Input.mousePosition)) && UnityEngine.GameObject.Find("Credits(Clone)") == null)
			{
				credits.texture = scredits;
				if (GlobalVars.sound) audio.PlayOneShot(click);
				UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Credits"), new UnityEngine.Vector3(0.5f, -1, 9), UnityEngine.Quaternion.identity);
			}
			// The social buttons respond only once they have appeared.
			if (twitter.gameObject.active && twitter.HitTest(UnityEngine.Input.mousePosition)) UnityEngine.Application.OpenURL("http://www.twitter.com/sampledev"); else if (facebook.gameObject.active && facebook.HitTest(UnityEngine.Input.mousePosition)) {
				UnityEngine.Application.OpenURL("http://www.facebook.com/sampledev");
			};
		}
		else if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			play.texture = oplay;
			credits.texture = ocredits;
			// The scene loads on release, and only if the pointer is over play at that moment.
			if ((play.gameObject.active && play.HitTest(UnityEngine.Input.mousePosition))) UnityEngine.Application.LoadLevel("Levels");
		}
	}
	
	public virtual  System.Collections.IEnumerator Menu() 
	{
		// Play appears at 2 s, credits at 3 s and the social buttons at 4 s. Until then the active
		// checks in PlayerMouseControl skip them.
		yield return new UnityEngine.WaitForSeconds(2);
		play.gameObject.active = true;
		iTween.PunchPosition(play.gameObject, new Boo.Lang.Hash() { { "y", 0.4f }, { "time", 1 } });
		yield return new UnityEngine.WaitForSeconds(1);
		credits.gameObject.active = true;
		iTween.PunchPosition(credits.gameObject, new Boo.Lang.Hash() { { "y", 0.2f }, { "time", 1 } });
		yield return new UnityEngine.WaitForSeconds(1);
		twitter.gameObject.active = true;
		facebook.gameObject.active = true;
	}
}

/*
 * Runs the pause panel. Start caches the normal button textures, shows the music and sound buttons
 * as off according to PlayerPrefs, and starts SlideIn, which moves the panel to mid-screen and
 * then freezes time. A press handles one button: resume asks the parent to UnPause and destroys
 * the panel, restart and menu unfreeze time and load a scene, and music and sound flip their
 * PlayerPrefs key. A release restores the three action textures.
 */
using System;

public class Pausa : UnityEngine.MonoBehaviour    
{
	public UnityEngine.GUITexture resume;
	UnityEngine.Texture aresume;
	public UnityEngine.Texture sresume;
	
	public UnityEngine.GUITexture menu;
	UnityEngine.Texture amenu;
	public UnityEngine.Texture smenu;
	
	public UnityEngine.GUITexture restart;
	UnityEngine.Texture arestart;
	public UnityEngine.Texture srestart;
	
	public UnityEngine.GUITexture music;
	UnityEngine.Texture music_on;
	public UnityEngine.Texture music_off;
	
	public UnityEngine.GUITexture sound;
	UnityEngine.Texture sound_on;
	public UnityEngine.Texture sound_off;
	
	UnityEngine.AudioClip click;
	
	public virtual   void Start() {
		this.click = UnityEngine.Resources.Load("SelectClick") as UnityEngine.AudioClip;
		this.music_on = music.texture;
		this.sound_on = sound.texture;
		
		if (UnityEngine.PlayerPrefs.GetInt("Music")!=0) music.texture = music_off;
		if (UnityEngine.PlayerPrefs.GetInt("Sound")!=0) sound.texture = sound_off;
				
		aresume = this.resume.texture;
		arestart = this.restart.texture;
		amenu = this.menu.texture;
		
		StartCoroutine(SlideIn());
	}
	
	public virtual  System.Collections.IEnumerator SlideIn() {
		iTween.MoveTo(this.gameObject, new Boo.Lang.Hash() { { "y", 0.5f }, { "time", 0.5f } });
		// The half-second wait runs before timeScale reaches 0, so the 0.5 s slide can finish. A
		// scaled wait would not elapse after the freeze.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.Time.timeScale = 0;
	}
	
	public virtual   void Update() {
		PlayerMouseControl();
	}
	
	public virtual   void PlayerMouseControl() {
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			if (this.resume.HitTest(UnityEngine.Input.mousePosition))
			{
				this.resume.texture = sresume;
				if (GlobalVars.sound) audio.PlayOneShot(this.click);
				this.transform.parent.gameObject.SendMessage("UnPause");
				UnityEngine.Object.Destroy(this.gameObject, 0.2f);
			}
			else if (this.restart.HitTest(UnityEngine.Input.mousePosition))
			{
				this.restart.texture = srestart;
				if (GlobalVars.sound) audio.PlayOneShot(this.click);
				// timeScale is reset before loading because it carries over between scenes and the
				// panel froze it.
				UnityEngine.Time.timeScale = 1;
				UnityEngine.Resources.UnloadUnusedAssets();
				
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
			}
			else if (this.menu.HitTest(UnityEngine.Input.mousePosition))
			{
				this.menu.texture = smenu;
				if (GlobalVars.sound) audio.PlayOneShot(this.click);
				UnityEngine.Time.timeScale = 1;
				UnityEngine.Resources.UnloadUnusedAssets();
				
				UnityEngine.Application.LoadLevel("Levels");	
			}
			else if (this.music.HitTest(UnityEngine.Input.mousePosition))
			{
				// A nonzero Music key means off. This branch turns the music back on and returns;
				// otherwise the code goes on below to switch it off.
				if (UnityEngine.PlayerPrefs.GetInt("Music")!=0)
				{
					UnityEngine.PlayerPrefs.SetInt("Music", 0);
					music.texture = music_on;
					UnityEngine.Camera.main.audio.Play();
					return;
				}
				UnityEngine.PlayerPrefs.SetInt("Music", 1);
				music.texture = music_off;
				UnityEngine.Camera.main.audio.Stop();
			}
			else if (this.sound.HitTest(UnityEngine.Input.mousePosition))
			{
				if (UnityEngine.PlayerPrefs.GetInt("Sound")!=0)
				{
					UnityEngine.PlayerPrefs.SetInt("Sound", 0);
					sound.texture = sound_on;
					// GlobalVars.sound is the flag the other scripts check before PlayOneShot, so
					// it is kept in step with the stored Sound key.
					GlobalVars.sound = true;
					return;
				}
				UnityEngine.PlayerPrefs.SetInt("Sound", 1);
				sound.texture = sound_off;
				GlobalVars.sound = false;
			}
		}
		else if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			this.resume.texture = this.aresume;
			this.restart.texture = this.arestart;
			this.menu.texture = this.amenu;
		}
	}
}

/*
 * Shows the defeat panel. Start loads the click sound, remembers the buttons' normal textures and
 * picks a random tip, then slides the panel to y 0.5 and freezes time. Restart reloads the current
 * scene and menu loads the Levels scene; both set timeScale back to 1 first. Pressed textures show
 * until the mouse is released.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Defeat : MonoBehaviour 
{
   
	public GUITexture menu;
    Texture amenu;
    public Texture smenu;
    public GUITexture restart;
	Texture arestart;
    public Texture srestart;
    public GUITexture tip;
	
	public Texture[] tips;
	
    AudioClip click;	

	// Use this for initialization
	public void Start () {
       
        click = Resources.Load("SelectClick") as AudioClip;
        arestart = restart.texture;
        amenu = menu.texture;
        // tips must hold at least one texture; Range excludes tips.Length, so every drawn index is
        // valid.
        tip.texture = tips[Random.Range(0, tips.Length)];

        StartCoroutine(SlideIn());
	}
	
	 public IEnumerator SlideIn()
    {
        Hashtable args = new Hashtable();
        args.Add("y", 0.5f);
        args.Add("time", 0.5f);
        iTween.MoveTo(gameObject, args);
        // The wait comes before time is frozen; with timeScale already 0, a scaled WaitForSeconds
        // would never finish.
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;        
    }	

     public void Update () {
        PlayerMouseControl();
    }

     public void PlayerMouseControl()
     {
         if (Input.GetMouseButtonDown(0))
        {
            if (restart.HitTest(Input.mousePosition))
            {
                restart.texture = srestart;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);

                Time.timeScale = 1;                
                Application.LoadLevel(Application.loadedLevel);
            }
            else if (menu.HitTest(Input.mousePosition))
            {
                menu.texture = smenu;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                Time.timeScale = 1;
                Resources.UnloadUnusedAssets();
                Application.LoadLevel("Levels");                
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            restart.texture = arestart;
            menu.texture = amenu;
        }
     }
}

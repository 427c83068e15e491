/*
 * Runs a panel of entry buttons. Start caches each button's normal texture and slides the panel
 * up; Update routes every frame's mouse input through PlayerMouseControl. Pressing an entry shows
 * its pressed texture, plays the click when GlobalVars.sound is on and loads that entry's
 * description image from Resources into desc. Releasing over an entry restores its normal texture,
 * and a press on x destroys this game object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enciclopedia : MonoBehaviour 
{
    private GameObject pivot;
    private float y;
    
    public GUITexture x;//выйти
    AudioClip click;

    //баллесты
    public GUITexture arbalet;
    /// <summary>
    /// Each a-prefixed field holds a button's normal texture, read in Start, and each s-prefixed
    /// one the pressed texture assigned in the inspector.
    /// </summary>
    Texture aarbalet;
    public Texture sarbalet;

    public GUITexture hammer;
    Texture ahammer;
    public Texture shammer;

    public GUITexture thunder;
    Texture athunder;
    public Texture sthunder;

    public GUITexture catapult;
    Texture acatapult;
    public Texture scatapult;

    public GUITexture magic;
    Texture amagic;
    public Texture smagic;

    public GUITexture monster1;
    Texture amonster1;
    public Texture smonster1;

    public GUITexture monster2;
	Texture amonster2;
    public Texture smonster2;

    public GUITexture monster3;
	Texture amonster3;
    public Texture smonster3;

    public GUITexture monster4;
	Texture amonster4;
    public Texture smonster4;

    public GUITexture monster5;
	Texture amonster5;
    public Texture smonster5;

    public GUITexture monster6;
	Texture amonster6;
    public Texture smonster6;

    public GUITexture monster7;
	Texture amonster7;
    public Texture smonster7;
   
    public GUITexture soul;
    Texture asoul;
    public Texture ssoul;

    public GUITexture hole;
    Texture ahole;
    public Texture shole;

    public GUITexture haunt;
    Texture ahaunt;
    public Texture shaunt;

    public GUITexture car;
    Texture acar;
    public Texture scar;

    /// <summary>
    /// Shows the description image of the last pressed entry and keeps it until another entry is
    /// pressed.
    /// </summary>
    public GUITexture desc;
	

	// Use this for initialization
	public void Start () {
       
        // click is loaded once; audio.PlayOneShot needs an AudioSource on this object, and the
        // clip plays only when GlobalVars.sound is true.
        click = Resources.Load("SelectClick") as AudioClip;
        // The caching has to happen here, before any release can restore a button; until then each
        // a field is null.
        aarbalet = arbalet.texture;
        ahammer = hammer.texture;
        athunder = thunder.texture;
        acatapult = catapult.texture;        
        amagic = magic.texture;
		amonster1 = monster1.texture;
		amonster2 = monster2.texture;
		amonster3 = monster3.texture;
		amonster4 = monster4.texture;
		amonster5 = monster5.texture;
		amonster6 = monster6.texture;
		amonster7 = monster7.texture;
		asoul= soul.texture;
		ahole= hole.texture;
		ahaunt= haunt.texture;
		acar= car.texture;

       
        // Unlike Defeat, this panel slides in without touching Time.timeScale.
        SlideIn();
	}
	
	 public void SlideIn()
    {
        Hashtable args = new Hashtable();
        args.Add("y", 0.5f);
        args.Add("time", 0.5f);
        // iTween reads y and time from the hashtable by key name: the object's y moves to 0.5 over
        // 0.5 seconds.
        iTween.MoveTo(gameObject, args);      
    }	
	
	 /// <summary>
	 /// PlayerMouseControl runs every frame but acts only on frames where the left button goes down
	 /// or up.
	 /// </summary>
	 public void Update () {
        PlayerMouseControl();
    }

     /// <summary>
     /// The press chain is an else-if ladder, so if buttons overlap only the first hit in this
     /// order reacts, and one press changes at most one button.
     /// </summary>
     public void PlayerMouseControl()
     {
         // Press and release are exclusive branches, so a frame with both a press and a release
         // handles only the press.
         if (Input.GetMouseButtonDown(0))
        {
            // x gets no pressed texture and no sound; a hit on it destroys this game object.
            if (x.HitTest(Input.mousePosition))
            {
               Destroy(gameObject);
            }
            else if (arbalet.HitTest(Input.mousePosition))
            {
                // Every entry branch follows the same three steps: pressed texture, optional click
                // sound, description load.
                arbalet.texture = sarbalet;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                // Resources.Load returns null for a missing path, and the as cast then leaves desc
                // without a texture instead of throwing.
                desc.texture = Resources.Load("enciclopedia/arbaletDesc") as Texture;
            }
            else if (hammer.HitTest(Input.mousePosition))
            {
                hammer.texture = shammer;
                if(GlobalVars.sound)
                   audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/hammerDesc") as Texture;
            }
            else if (thunder.HitTest(Input.mousePosition))
            {
                thunder.texture = sthunder;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/thunderDesc") as Texture;
            }
            else if (catapult.HitTest(Input.mousePosition))
            {
                catapult.texture = scatapult;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/catapultDesc") as Texture;
            }
            else if (magic.HitTest(Input.mousePosition))
            {
                magic.texture = smagic;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/magicDesc") as Texture;
            }
            else if (monster1.HitTest(Input.mousePosition))
            {
                monster1.texture = smonster1;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/monster1Desc") as Texture;
            }
            else if (monster2.HitTest(Input.mousePosition))
            {
                monster2.texture = smonster2;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/monster2Desc") as Texture;
            }
            else if (monster3.HitTest(Input.mousePosition))
            {
                monster3.texture = smonster3;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/monster3Desc") as Texture;
            }
            else if (monster4.HitTest(Input.mousePosition))
            {
                monster4.texture = smonster4;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/monster4Desc") as Texture;
            }
            else if (monster5.HitTest(Input.mousePosition))
            {
                monster5.texture = smonster5;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/monster5Desc") as Texture;
            }
            else if (monster6.HitTest(Input.mousePosition))
            {
                monster6.texture = smonster6;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/monster6Desc") as Texture;
            }
            else if (monster7.HitTest(Input.mousePosition))
            {
                monster7.texture = smonster7;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/monster7Desc") as Texture;
            }
            else if (soul.HitTest(Input.mousePosition))
            {
                soul.texture = ssoul;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/soulDesc") as Texture;
            }
            else if (hole.HitTest(Input.mousePosition))
            {
                hole.texture = shole;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/holesDesc") as Texture;
            }
            else if (haunt.HitTest(Input.mousePosition))
            {
                haunt.texture = shaunt;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/hauntDesc") as Texture;
            }
           
            else if (car.HitTest(Input.mousePosition))
            {
                car.texture = scar;
                if(GlobalVars.sound)
                    audio.PlayOneShot(click);
                desc.texture = Resources.Load("enciclopedia/magicCarDesc") as Texture;
            }
           
        }
        else if (Input.GetMouseButtonUp(0))
        {
           // x is absent from this chain because it never swaps textures.
           if (arbalet.HitTest(Input.mousePosition))
            {
                // Restoring assigns the cached texture even when the entry was not pressed, which
                // leaves it looking the same.
                arbalet.texture = aarbalet;
            }
            else if (hammer.HitTest(Input.mousePosition))
            {
                hammer.texture = ahammer;
            }
            else if (thunder.HitTest(Input.mousePosition))
            {
                thunder.texture = athunder;
            }
            else if (catapult.HitTest(Input.mousePosition))
            {
                catapult.texture = acatapult;
            }
            else if (magic.HitTest(Input.mousePosition))
            {
                magic.texture = amagic;
            }
            else if (monster1.HitTest(Input.mousePosition))
            {
                monster1.texture = amonster1;
            }
            else if (monster2.HitTest(Input.mousePosition))
            {
                monster2.texture = amonster2;
            }
            else if (monster3.HitTest(Input.mousePosition))
            {
                monster3.texture = amonster3;
            }
            else if (monster4.HitTest(Input.mousePosition))
            {
                monster4.texture = amonster4;
            }
            else if (monster5.HitTest(Input.mousePosition))
            {
                monster5.texture = amonster5;
            }
            else if (monster6.HitTest(Input.mousePosition))
            {
                monster6.texture = amonster6;
            }
            else if (monster7.HitTest(Input.mousePosition))
            {
                monster7.texture = amonster7;
            }
            else if (soul.HitTest(Input.mousePosition))
            {
                soul.texture = asoul;
            }
            else if (hole.HitTest(Input.mousePosition))
            {
                hole.texture = ahole;
            }
            else if (haunt.HitTest(Input.mousePosition))
            {
                haunt.texture = ahaunt;
            }
            
            else if (car.HitTest(Input.mousePosition))
            {
                // Releasing over car, the last entry, restores it; a release over no entry changes
                // nothing.
                car.texture = acar;
            }
            
        }
     }
}

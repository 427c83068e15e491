/*
 * Drives a banner with close, download, free and info buttons. Start hides the three link buttons
 * and parks the banner at y = -1. SetTexture then marks the banner loaded and slides it to y =
 * 0.5, while SetURL, SetFURL and SetIURL each reveal one button and store its link. Update opens
 * the link of whichever visible button is pressed and destroys the banner, showing pressed
 * textures until the mouse is released. The shared loadedBanner flag is set to false whenever this
 * object is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BannerManager : MonoBehaviour 
{
    public GUITexture close;
    public GUITexture download;
    public GUITexture free;
    public GUITexture info;
    public Texture sdownload;
    /// <summary>
    /// Each u-prefixed field holds a button's normal texture, captured in Start and restored on
    /// every mouse release.
    /// </summary>
    Texture udownload;
    public Texture sfree;
    Texture ufree;
    public Texture sinfo;
    Texture uinfo;
    public Texture sclose;
    Texture uclose;

    string url;
    string furl;
    string iurl;

	// Use this for initialization
	public void Start () 
    {
        ufree = free.texture;
        udownload = download.texture;
        uclose = close.texture;
        uinfo = info.texture;

        // GUITexture positions are in viewport units, so y = -1 sits below the screen until
        // SetTexture tweens the banner in.
        Vector3 startPos = transform.position;
        startPos.y = -1;
        transform.position = startPos;
        // This runs in Start, so a setter called before Start has run would have its button hidden
        // again.
        download.gameObject.active = false;
        free.gameObject.active = false;
        info.gameObject.active = false;
	}
	
	// Update is called once per frame
	public void Update () 
    {
        if(Input.GetMouseButtonDown(0))
        {
            if (close.HitTest(Input.mousePosition))
            {
                close.texture = sclose;
                Close();
            }
            else
            {
               if (download.gameObject.active && download.HitTest(Input.mousePosition))
                {
                    download.texture = sdownload;
                    Application.OpenURL(url);
                    Close();
                }
                else if (free.gameObject.active && free.HitTest(Input.mousePosition))
                {
                    free.texture = sfree;
                    Application.OpenURL(furl);
                    Close();
                }
                else if (info.gameObject.active && info.HitTest(Input.mousePosition))
                {
                    info.texture = sinfo;
                    Application.OpenURL(iurl);
                    Close();                    
                }
            }
        }
        if(Input.GetMouseButtonUp(0))
        {
            download.texture = udownload;
            free.texture = ufree;
            close.texture = uclose;
            info.texture = uinfo;
        }
	}

	public void SetTexture(Texture2D texture)
	{
        BannerSysVars.loadedBanner = true;
        guiTexture.texture = texture;

        Hashtable  args = new Hashtable();
        args.Add ("y",.5f );
        args.Add ("time", 1);
       iTween.MoveTo(gameObject, args);
	}

    public void SetURL(string u)
    {
        download.gameObject.active = true;
        url = u;
    }

    public void SetFURL(string u)
    {
        free.gameObject.active = true;
        furl = u;
    }

    public void SetIURL(string u)
    {
        info.gameObject.active = true;
        iurl = u;
    }

    public void Close()
    {
        BannerSysVars.loadedBanner = false;
        Destroy(gameObject);
    }

    public void OnDestroy()
    {
        BannerSysVars.loadedBanner = false;
    }
}

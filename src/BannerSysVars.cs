/*
 * Process-wide static flags that BannerLoader and BannerManager read and set.
 */
using UnityEngine;

[System.Serializable]
public class BannerSysVars : MonoBehaviour 
{
	[System.NonSerialized]
	public static bool initBanner = false;
    [System.NonSerialized]
    public static bool loadedBanner = false;
}

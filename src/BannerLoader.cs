/*
 * Spawns the banner prefab once per run, guarded by a static flag, and keeps that instance alive
 * across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class BannerLoader : MonoBehaviour 
{
    public GameObject banner;
	public Vector3 position = new Vector3 (0.5f,-1,1);

	public void Start()
	{
        if(!BannerSysVars.initBanner)
        {
            GameObject newBanner = Instantiate(banner,position, Quaternion.identity) as GameObject;
            BannerSysVars.initBanner = true;
            DontDestroyOnLoad(newBanner);
        }			
	}
}

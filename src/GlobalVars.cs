using UnityEngine;

/// <summary>
/// State shared by the scripts for the whole run.
/// </summary>
public class GlobalVars
{
	// A stored Sound value of 0 means sound on.
	public static bool sound = PlayerPrefs.GetInt("Sound") == 0;
	public static bool isOver;
	public static bool canRotate;
	public static bool gatesShowed;
	public static bool upgradeMenuShowed;
	public static bool isCarrito;
	public static int mode = 1;
	public static int level = 1;
	// The weapon kind locked in mode 3: 0 none, 1 arbalet, 2 laser, 3 catapult, 4 hammer.
	public static int weapon;
}

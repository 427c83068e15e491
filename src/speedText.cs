/*
 * Removes itself after 2 seconds and counts its showings under "holdit", where the saved count
 * stops at 3.
 */
using UnityEngine;

public class SpeedText : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
		Destroy(gameObject,2);
		int timesShown = PlayerPrefs.GetInt("holdit");
		timesShown++;
		if(timesShown<4)
			PlayerPrefs.SetInt("holdit",timesShown);
	}
}

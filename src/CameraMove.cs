/*
 * Plays an intro fly-in. Awake blocks rotation, hides all layers and places the camera at y 7, z
 * -10. After one second the view reappears and the camera glides to pointB. Then clouds are
 * destroyed, rotation is allowed and the audio plays when Music is 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraMove : MonoBehaviour 
{

	public Vector3 pointB;
    public GameObject clouds;

	// Use this for initialization
	public void Awake () {
        GlobalVars.canRotate = false;
Vector3 startPos=transform.position;
startPos.y = 7;
transform.position=startPos;
int zPos=-10;

Vector3 cameraPos=transform.position;
cameraPos.z=zPos;
transform.position=cameraPos;



camera.cullingMask=0; //hided :)
	}
	
	public void Start ()
	{
		Vector3 pointA=transform.position;
StartCoroutine(MoveObject(transform,pointA ,pointB, 2.0f));	
	}

	
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 	{
float i=0;
// With time 2, rate is 0.5, so i reaches 1 after about two seconds of frames.
float rate = 1.0f / time;


yield return new WaitForSeconds(1.0f);//unhide the camera
camera.cullingMask=-1;

while (i < 1.0f) {
i += Time.deltaTime * rate;
thisTransform.position = Vector3.Lerp(startPos, endPos, i);
yield return null;
			}

Destroy (clouds);
GlobalVars.canRotate=true;
if(PlayerPrefs.GetInt("Music")==0)
audio.Play ();
		}
	
}

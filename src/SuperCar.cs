/*
 * Moves the object along the iTween path named "Path" each frame and turns it to face a point just
 * ahead on that path; touching a "Finish"-tagged trigger clears GlobalVars.isCarrito and destroys
 * the object.
 */
using UnityEngine;

public class SuperCar : MonoBehaviour {
	
	float percent = 0.001f;
	Vector3[] path; 
	public float mSpeed;
	Transform myTransform;
	public AudioClip dieClip;
			
	public void Awake(){
		myTransform = transform;
	}
		
	public void Start () {
		path = iTweenPath.GetPath("Path");
		if(GlobalVars.sound)
			audio.Play();
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(!GlobalVars.isOver){
			// Progress grows by mSpeed per second, and once it reaches 1 it is held at 1, the end
			// of the path.
			if(percent<1)
				percent += mSpeed*Time.deltaTime;
			else
				percent = 1;
				
	    	iTween.PutOnPath( gameObject, path, percent);
			myTransform.LookAt(iTween.PointOnPath(path,percent+0.001f));
		}
		
	}
	
	public void OnTriggerEnter(Collider col){
		if(col.transform.tag=="Finish"){
			GlobalVars.isCarrito = false;
			Destroy(gameObject);
		}
	}
	
	public void PlayClip(){
		audio.PlayOneShot(dieClip);
	}
}

/*
 * When a ball touches the object named "caminito", spawns the "CatapultExplotion" resource 0.2
 * below the ball, names it after the ball clone that made it, plays its sound if enabled and
 * removes it after 1.2 seconds.
 */
using UnityEngine;

public class BallExplotion : MonoBehaviour {
	
	GameObject bang;
	
	public void OnTriggerEnter(Collider col){
		if(col.transform.name =="caminito"){
		bang = Instantiate(Resources.Load("CatapultExplotion"), 
				new Vector3(transform.position.x,transform.position.y-0.2f,transform.position.z),
				Quaternion.identity)as GameObject;
				
		var n = gameObject.name;
		if(n =="Ball(Clone)")
			bang.name = "Explotion1";
		else if(n =="Ball2(Clone)")
			bang.name = "Explotion2";
		else if(n =="Ball3(Clone)")
			bang.name = "Explotion3";
		if(GlobalVars.sound)
			bang.audio.Play();
		
		Destroy(bang,1.2f); 
		}
	}
}

/*
 * A projectile that stays idle until SetDamage arms it. Once armed, it either flies forward at
 * rocketSpeed or, when isRigid, moves along the path from SetPath over 2 seconds, and it then
 * destroys itself after selfDestructionTime seconds.
 */
using UnityEngine;
using System.Collections;

public class Rocket : MonoBehaviour {
	
	
	public int damage;
	bool on = false;
	public float rocketSpeed;
	public bool selfDestruction = false;
	public float selfDestructionTime;
	float cTime = 0;
	Transform parentMount;
	bool justOnce =false;	
	Transform myTransform;
	public bool isRigid =false;
	Vector3[] path; 
	
	public void Awake(){
		myTransform = transform;
		
	}
	
	public void Update(){
		if(on){
			// The rigid branch runs only once, because clearing on keeps MoveTo from being
			// restarted every frame.
			if(isRigid){
				on = false;
				parentMount = null;
				Hashtable ht = new Hashtable();
				ht.Add("path", path);
				ht.Add("time", 2);
				iTween.MoveTo(gameObject, ht);
			}else
				myTransform.Translate(0,0,rocketSpeed*Time.deltaTime);
			selfDestruction = true;
		}
		
		// cTime reaches 1 after selfDestructionTime seconds; with 2 seconds it gains 0.5 per
		// second.
		if(selfDestruction){
			if(cTime<1)
				cTime += 1/selfDestructionTime * Time.deltaTime;
			else{
				Destroy(gameObject);
			}
				
		}
	}
	
	public void SetDamage(int d){
		damage = d;
		on=true;
	}
	
	public void SetPath(Vector3[] p){
		path = p;
	}
	
	public void SetParent(Transform mount){
		parentMount = mount;
	}
	
	public void OnTriggerEnter(Collider col){
		// Only non-rigid projectiles hit "ground", where they pass their damage to
		// RestRocketHealth.
		if(col.transform.tag == "ground" && !isRigid){
			col.transform.gameObject.SendMessage("RestRocketHealth",damage);
			Destroy(gameObject);
		}
	}
	
}

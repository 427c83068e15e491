using UnityEngine;

/// <summary>
/// Enemy health: rocket, laser and arrow hits lower it; at 0 the enemy is tagged "Died" and removed a
/// second later.
/// </summary>
public class Enemy : MonoBehaviour {
	
	public float health;
	
	public void RestRocketHealth(int damage){
		RestHealth(damage);
	}
	
	public void RestHealthLaser(float damage){
		RestHealth(damage);
	}
	
	void RestHealth(float damage){
		health -= damage;
		if(health <= 0 && tag != "Died"){
			tag = "Died";
			Destroy(gameObject, 1);
		}
	}
	
	// A rigid arrow carries its damage in TurretProperties; non-rigid shots hurt through Rocket.
	public void OnTriggerEnter(Collider col){
		TurretProperties shot = col.GetComponent<TurretProperties>();
		if(shot)
			RestHealth(shot.damage);
	}
	
	// The hurt reaction when a laser first locks on.
	public void ShowVaiVui(){
		animation.Play("vaivui");
	}
}

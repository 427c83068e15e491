/*
 * Holds a damage value that SetDamage overwrites.
 */
using UnityEngine;

public class TurretProperties : MonoBehaviour {

	public int damage;
	
	public void SetDamage(int damage){
		this.damage = damage;
	}
}

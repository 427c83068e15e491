/*
 * Drives one tower. Every 0.5 seconds SelectTarget picks an enemy of type enemyType, and Update
 * turns the mount toward that enemy, drops it once it is out of range or tagged "Died", and
 * attacks it. weaponType 3 keeps a beam on the target and drains its health each frame. Types 1
 * and 4 spawn a projectile at rsp, reload it over rocketReloadTime divided by updateLevel and
 * launch it through Fire. weaponType 2 has its target cleared in Update. Nothing attacks before
 * SetReady, and SetUpdated swaps in the level 2 and level 3 models, mounts and projectiles.
 */
using UnityEngine;
using System.Collections;

public class TurretControl : MonoBehaviour {
	
	private Transform target;
	private float targetDistance;
	
	public string enemyType;
	public float rotationSpeed;
	public float fireRange;
	public int updateLevel =1;
	public Transform floorLevel;
	
	
	public bool isReady = false;
	public bool isUpdate = false;
	
	public bool rotatable;
	private Quaternion orgPos;
	
	public int weaponType = 0;
	public int damage;
	private Transform loadedRocket;
	public bool rocketCanFire = false;
	public float rocketReloadTime;
	private float reloadTime;
	private Transform rsp;
	private Transform rocket;
	private Transform mount;
	private float controlTime = 0;
	public GameObject level_1;
	public GameObject level0;
	
	public GameObject level1;
	public Transform mount1;
	public Transform rsp1;
	public Transform rocket1;
	
	public GameObject level2;
	public Transform mount2;
	public Transform rsp2;
	public Transform rocket2;
	
	public GameObject level3;
	public Transform mount3;
	public Transform rsp3;
	public Transform rocket3;
	
	public AudioClip weaponReady;
	
	//arbalet only
	Vector3[] path = new Vector3[3];
	public Transform waypoint1;
	public Transform waypoint2;
	public Transform waypoint3;
	
	//bases
	public GameObject @base;
	
	//for the laser
	private Transform lastTarget;
	
	//private
	private GameObject[] enemies;
	private Vector3 enemyPosition;
	private int iu;
	
	public void Awake(){
		if(level0!=null)
			level0.SetActiveRecursively(false);
			
		// When level1 is set, level2 and level3 must be set too, because they are used without a
		// null check.
		if(level1!=null){
			level1.SetActiveRecursively(false);
			level2.SetActiveRecursively(false);
			level3.SetActiveRecursively(false);
		}
		
		controlTime=0;
		useGUILayout = false;
	}
	
	public void Start () {
		if(mount!=null)
			orgPos = mount.rotation;
		
		// For weaponType 1 the three waypoint positions are copied once, and Fire gives this array
		// to each launched projectile through SetPath.
		if(weaponType ==1){
			path[0] = waypoint1.position;
			path[1] = waypoint2.position;
			path[2] = waypoint3.position;
		}
			
		// The search runs every 0.5 seconds from now on, but it only looks for an enemy while no
		// target is held.
		InvokeRepeating("SelectTarget", 0, 0.5f);
	}
	
	
	public void Update () {
		if(isReady && !GlobalVars.isOver && weaponType!=2){
			if(target!=null){
				var t = target.position;
				// The aim point is lowered to floorLevel's height before the mount turns toward
				// it.
				t.y = floorLevel.position.y;
				if(rotatable){
					var targetRotation = Quaternion.LookRotation(t-mount.position);
					// Slerp by deltaTime*rotationSpeed eases the mount toward the target; at speed
					// 5 and 60 fps it covers about a twelfth of the remaining angle each frame.
					mount.rotation = Quaternion.Slerp(mount.rotation, targetRotation, Time.deltaTime * rotationSpeed);
				}
				
				CheckTargetRange();
			}else{
				if(rotatable)
					mount.rotation = Quaternion.Slerp(mount.rotation, orgPos, Time.deltaTime);
				// Until this line has run, targetDistance is 0 and SelectTarget accepts no enemy,
				// because it needs a distance below targetDistance.
				targetDistance = fireRange;
			}
		}else{
			// When the tower is not ready, the game is over or the weapon is type 2, any target is
			// dropped.
			target = null;
		}
	
		// Attacks wait while the "TurretAnim" clip is playing.
		if(target!=null && !animation.IsPlaying("TurretAnim")){
			
			//shot in laser tower
			if(weaponType == 3){
				if(target!= null){
					rocket.gameObject.SetActiveRecursively(true);
					// The target is sent damage*deltaTime every frame, which adds up to damage per
					// second of contact.
					target.SendMessage("RestHealthLaser",damage*Time.deltaTime);
					// The beam's second point is placed on local z at the target's distance, so
					// the beam length follows the target.
					var toTarget = target.transform.position - rocket.position;
					((LineRenderer)rocket.GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(0,0,toTarget.magnitude));
					
					// The sound and ShowVaiVui fire only when the beam switches to a new target.
					if(lastTarget!= target){
						if(GlobalVars.sound)
							audio.Play();
						target.SendMessage("ShowVaiVui");
						lastTarget = target;
					}
				}
			}else if (weaponType ==1 || weaponType ==4){
				//weaponType == 4 is Hammer
				reloadTime = rocketReloadTime/updateLevel;
				// There are three states: a loaded projectile allowed to fire, no projectile
				// (spawn one parented to rsp so it moves with the tower), or a loaded one that is
				// still reloading.
				if(loadedRocket != null && rocketCanFire){
					StartCoroutine(Fire());
					rocketCanFire = false;
				}else if(loadedRocket == null){
					if(weaponType == 4)
						loadedRocket = (Transform)Instantiate(rocket,rsp.position,rsp.rotation);
					else
						loadedRocket = (Transform)Instantiate(rocket,rsp.position,Quaternion.identity);
					loadedRocket.parent = rsp;
				}else{
					// controlTime climbs from 0 to 1 over reloadTime seconds before rocketCanFire
					// is set.
					if(controlTime<1)
						controlTime += 1/reloadTime * Time.deltaTime;
					else{
						rocketCanFire = true;
						controlTime = 0;
					}
						
				}
			}
			
		}else{
			// Forgetting lastTarget makes the next beam target trigger the sound again.
			lastTarget = null;
			if(weaponType == 3 && isReady){
				// The active check hides the beam and stops its sound only once, not every idle
				// frame.
				if(rocket.gameObject.active){
					rocket.gameObject.SetActiveRecursively(false);
					audio.Stop();
				}
			}else{
				// A ready projectile tower keeps loading and reloading with no target, so a shot
				// is available as soon as one appears; the return skips the timer reset below.
				if(weaponType ==1 || weaponType ==4){
					if(isReady){
						reloadTime = rocketReloadTime/updateLevel;
						
						if(loadedRocket == null){
							if(weaponType == 4)
								loadedRocket = (Transform)Instantiate(rocket,rsp.position,rsp.rotation);
							else
								loadedRocket = (Transform)Instantiate(rocket,rsp.position,Quaternion.identity);
							loadedRocket.parent = rsp;
						}else if(!rocketCanFire){
							if(controlTime<1)
								controlTime += 1/reloadTime * Time.deltaTime;
							else{
								rocketCanFire = true;
								controlTime = 0;
							}
						}
						return;
					}
				}
				// Any other idle case restarts the reload timer from 0.
				controlTime = 0;
			}
		}
	}
	
	
	/// <summary>
	/// Takes the first enemy, in FindGameObjectsWithTag order, that is within fireRange of
	/// floorLevel, within 0.2 of its height and closer than targetDistance; this is not necessarily
	/// the nearest enemy.
	/// </summary>
	public void SelectTarget(){
		if(target==null){
			enemies = GameObject.FindGameObjectsWithTag(enemyType);
			var n = enemies.Length;
				for(var i=0; i<n; i++){
					enemyPosition = enemies[i].transform.position;
					var distance = Vector3.Distance(enemyPosition,floorLevel.position);
					if(distance <= fireRange){
						if(Mathf.Abs(enemyPosition.y-floorLevel.position.y)<0.2f ){
							if(!(distance >= targetDistance)){
								target = enemies[i].transform;
								break;
							}
						}
					}
				}
			enemies = null;
		}
	}
	
	public void CheckTargetRange(){
		
		var distance = Vector3.Distance(target.position, floorLevel.position);
		// A "Died" tag also drops the target, so SelectTarget can pick another on its next run.
		if(distance > fireRange || target.tag == "Died"){
			target = null;
		}
	}
	
	//for update of rotation of the turret 
	public void SetReady(){
		isReady = true;
		isUpdate = true;
		//flag to show the update menu 
		if(game.levelName == "Level1" && !GlobalVars.upgradeMenuShowed && GlobalVars.mode == 1){
		var menu = Instantiate(Resources.Load("UpgradeHelp"), 
				new Vector3(transform.position.x,transform.position.y+1,
				transform.position.z),
				Quaternion.identity)as GameObject;
				GlobalVars.upgradeMenuShowed = true;
				Destroy(menu,5);
				
		}
		
		if(level_1!=null)
			level_1.SetActiveRecursively(false);
			
		if(level0!=null)
			level0.SetActiveRecursively(true);
			
		if(level1!=null){
			level1.SetActiveRecursively(true);
			// Without mount1 the whole level1 object turns, and orgPos stores the rotation the
			// mount eases back to when it has no target.
			if(mount1==null)
				mount = level1.transform;
			else
				mount = mount1;
			orgPos = mount.rotation;
			rsp = rsp1;
			rocket = rocket1;
			// The laser beam starts hidden until a target is in view.
			if(weaponType == 3)
				rocket.gameObject.SetActiveRecursively(false);
			level2.SetActiveRecursively(false);
			level3.SetActiveRecursively(false);
		}
		animation.Play();
		if(GlobalVars.sound)
			audio.PlayOneShot(weaponReady);
	}
	
	public void SetUpdated(bool flag){
		if(flag){
			// Levels 2 and 3 swap models and discard the loaded projectile, so the next projectile
			// comes from the new prefab at the new rsp.
			updateLevel++;
			if(updateLevel==2){
				
				// weaponType 2 keeps level1 shown and runs its upgrade animations through
				// AnimManager instead.
				if(weaponType !=2)
					level1.SetActiveRecursively(false);
				else
					StartCoroutine(AnimManager(true));
				level2.SetActiveRecursively(true);
				if(mount2==null)
					mount = level2.transform;
				else
					mount = mount2;
				rsp = rsp2;
				rocket = rocket2;
				if(weaponType == 3)
					rocket.gameObject.SetActiveRecursively(false);
				
				if(loadedRocket!=null){
					Destroy(loadedRocket.gameObject);
					loadedRocket = null;
				}
			}else if(updateLevel==3){
				
				
				if(weaponType !=2)
					level2.SetActiveRecursively(false);
				else
					StartCoroutine(AnimManager(false));
				level3.SetActiveRecursively(true);
				if(mount3==null)
					mount = level3.transform;
				else
					mount = mount3;
				rsp = rsp3;
				rocket = rocket3;
				if(weaponType ==3)
					rocket.gameObject.SetActiveRecursively(false);
				
				if(loadedRocket!=null){
					Destroy(loadedRocket.gameObject);
					loadedRocket = null;
				}
				}
			// Each upgrade adds 25 damage for weaponType 4 and 100 for weaponType 3; other types
			// keep their damage.
			if(weaponType ==4)
				damage += 25;
			else if(weaponType ==3)
				damage += 100;
			animation.Play();
			if(GlobalVars.sound)
				audio.PlayOneShot(weaponReady);
		}
		isUpdate = flag;
	}
	
	//fire anim
	public IEnumerator Fire(){
		// After 0.1 seconds the loaded projectile is detached and armed. When it later destroys
		// itself, loadedRocket compares equal to null and Update spawns the next one.
		if(loadedRocket.parent!=null){
			yield return new WaitForSeconds(0.1f);
			loadedRocket.parent = null;
			if(weaponType ==1){
				//arbalet turret movement
				mount.animation.Play();
				// The path is sent before SetDamage arms the projectile, because an armed rigid
				// projectile reads the path on its next Update.
				loadedRocket.SendMessage("SetPath",path);
				//arbalet sound
				if(GlobalVars.sound)
					audio.Play();
			}else if(weaponType ==4){
				if(GlobalVars.sound)
					audio.Play();
				animation.Play("arbaletAnim2");
			}
			
			loadedRocket.SendMessage("SetDamage",damage);
			
		}
	}
	
	
	/// <summary>
	/// true (upgrade to level 2) restarts level1's clip, plays level2's and then replays level1's
	/// after 0.5 s; false (upgrade to level 3) replays level1's and then level3's, 0.5 s apart.
	/// </summary>
	public IEnumerator AnimManager(bool level){
		if(level){
			level1.animation.Stop();
			level1.animation.Rewind();
			level2.animation.Play();
			yield return new WaitForSeconds(0.5f);
			level1.animation.Play();
		}else{
			level1.animation.Stop();
			level1.animation.Rewind();
			level2.animation.Rewind();
			yield return new WaitForSeconds(0.5f);
			level1.animation.Play();
			yield return new WaitForSeconds(0.5f);
			level3.animation.Play();
		}
	}
	
	
	public void SetBase(GameObject b){
		@base = b;
	}
	
	/// <summary>
	/// SetBase must have run first, since this sends SetActiveInactive with true to that base.
	/// </summary>
	public void SetFlagActive(){
		@base.SendMessage("SetActiveInactive",true);
	}
}

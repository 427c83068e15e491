using UnityEngine;

/// <summary>
/// A turret kind: its prefab, and per level x the cost to build (0) or to reach level i+1 (i), y the
/// sell value at level i+1.
/// </summary>
[System.Serializable]
public class TurretKind
{
	public GameObject prefab;
	public Vector2[] price;
}

/// <summary>
/// The level's money and the builds, upgrades and sales that the menus ask for; on the object
/// named "Turrets".
/// </summary>
public class game : MonoBehaviour {
	
	public static string levelName;
	public static int cash;
	
	public TurretKind arbalet;
	public TurretKind laser;
	public TurretKind catapult;
	public TurretKind martillo;
	public TurretKind magic;
	
	// The base, turret, magic house or castle collider that the player picked.
	public GameObject activeObject;
	public int castleUpdateLevel;
	public int[] castlePrice;
	public int startCash;
	
	public void Awake(){
		levelName = Application.loadedLevelName;
		cash = startCash;
		GlobalVars.isOver = false;
		GlobalVars.weapon = 0;
	}
	
	// Takes a menu colour or a turret name.
	TurretKind GetKind(string key){
		if(key == "blue" || key == "Arbalet")
			return arbalet;
		if(key == "red" || key == "Laser")
			return laser;
		if(key == "yellow" || key == "Catapult")
			return catapult;
		if(key == "green" || key == "Martillo")
			return martillo;
		return magic;
	}
	
	int GetUpdateLevel(){
		if(activeObject.name == "MagicHouse")
			return ((MagicHouse)activeObject.GetComponent(typeof(MagicHouse))).updateLevel;
		return ((TurretControl)activeObject.GetComponent(typeof(TurretControl))).updateLevel;
	}
	
	public void AddTurret(string colour){
		TurretKind kind = GetKind(colour);
		cash -= (int)kind.price[0].x;
		GameObject turret = Instantiate(kind.prefab, activeObject.transform.position, activeObject.transform.rotation) as GameObject;
		// The menus tell the turrets apart by name.
		turret.name = kind.prefab.name;
		turret.SendMessage("SetBase", activeObject);
		activeObject.SendMessage("SetActiveInactive", false);
		turret.SendMessage("SetReady");
	}
	
	public void UpgradeTurret(){
		cash -= (int)GetKind(activeObject.name).price[GetUpdateLevel()].x;
		activeObject.SendMessage("SetUpdated", true);
	}
	
	public void SellTurret(){
		cash += (int)GetKind(activeObject.name).price[GetUpdateLevel() - 1].y;
		activeObject.SendMessage("SetFlagActive");
		Destroy(activeObject);
	}
	
	// activeObject is then the CastleCollider, which holds the castle's MyBase.
	public void UpdateCastle(){
		cash -= castlePrice[castleUpdateLevel];
		castleUpdateLevel++;
		activeObject.SendMessage("AddFlag");
	}
	
	// The pause menu, a child of this object, sends this when the player resumes.
	public void UnPause(){
		Time.timeScale = 1;
	}
}

using UnityEngine;

/// <summary>
/// Magic house: built and upgraded like a turret, on an "MBase".
/// </summary>
public class MagicHouse : MonoBehaviour {
	
	public bool isReady = false;
	public bool isUpdate = false;
	public int updateLevel = 1;
	public GameObject @base;
	
	public void SetReady(){
		isReady = true;
		isUpdate = true;
	}
	
	public void SetUpdated(bool flag){
		if(flag)
			updateLevel++;
		isUpdate = flag;
	}
	
	public void SetBase(GameObject b){
		@base = b;
	}
	
	public void SetFlagActive(){
		@base.SendMessage("SetActiveInactive",true);
	}
}

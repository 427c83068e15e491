/*
 * Uses the castle's flags as its life count and works its gate. Start sets the total from the
 * flags array, or one flag when GlobalVars.mode is above 1, caches the doors' rest rotations and
 * spawns a random flag model at each anchor. SetFlag removes a flag per hit and AddFlag adds one
 * at the next extraflags anchor; both rewrite the remaining/total text on two labels. Update
 * starts Lose once base and extra flags are all gone, and Won writes the level's score to
 * PlayerPrefs.
 */
using System;

public class MyBase : UnityEngine.MonoBehaviour    
{
	public UnityEngine.GUIText flagsGUI;
	public UnityEngine.GUIText flagsGUI2;
	
	public UnityEngine.Transform leftDoor;
	public UnityEngine.Transform rightDoor;
	
	/// <summary>
	/// Time the gate last opened. The doors start closing only after one more second has passed.
	/// </summary>
	float gateOpenTime;
	int f;
	
	UnityEngine.Quaternion leftDoorOrg;
	UnityEngine.Quaternion rightDoorOrg;
	
	public UnityEngine.Material mat;
	
	/// <summary>
	/// The transform that last opened the gate, so one enemy standing in the ray opens it once
	/// rather than every frame.
	/// </summary>
	UnityEngine.Transform lastHit;
	public UnityEngine.Transform[] flags;
	
	int flagsCount;
	int extraflagsCount;
	UnityEngine.Transform myTransform;
	
	public UnityEngine.AudioClip gateOpen;
	public UnityEngine.AudioClip hitCastle;
	public UnityEngine.AudioClip defeat;
	/// <summary>
	/// Number of extra flags ever added. It is also the next free extraflags index and the amount
	/// added to the displayed total.
	/// </summary>
	int updateLevel;
	
	public UnityEngine.Transform[] extraflags;
	
	/// <summary>
	/// Number of base flags at start, used as the denominator of the ratio in Won.
	/// </summary>
	int flagsLength;
	
	public int leftDoorAngle;
	public int rightDoorAngle;
	
	UnityEngine.GameObject fl;
	
	public virtual   void Awake() {
		myTransform = transform;
	}
	
	public virtual   void Start() {
		if (GlobalVars.mode > 1)
		{
			this.flagsCount = 1;
			this.flagsLength = this.flagsCount;
			this.flagsGUI.text = ((this.flagsCount + "/") + (this.flagsLength + this.updateLevel));
			this.flagsGUI2.text = this.flagsGUI.text;
		}
		else
		{
			// In mode 1 every anchor in flags holds a flag, so five anchors read "5/5".
			this.flagsCount = flags.Length;
			this.flagsLength = this.flagsCount;
			this.flagsGUI.text = ((this.flagsCount + "/") + (this.flagsLength + this.updateLevel));
			this.flagsGUI2.text = this.flagsGUI.text;
		}
		this.leftDoorOrg = leftDoor.rotation;
		this.rightDoorOrg = rightDoor.rotation;
		SetupFlags();
	}
	
	public virtual   void Update() {
		// The isOver check keeps a new Lose coroutine from starting every frame. Lose sets it
		// before its first yield.
		if (((this.flagsCount + this.extraflagsCount) <= 0) && !GlobalVars.isOver) StartCoroutine(Lose());
		DetectEnemy();
	}
	
	public virtual   void DetectEnemy() {
		UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
		// Only colliders on layer 10 are seen, within 5 units along the castle's local right axis.
		var layer_mask = 1 << 10;
		if (UnityEngine.Physics.Raycast(this.myTransform.position, this.myTransform.right, out hit, 5, layer_mask))
		{
			if (this.lastHit != hit.transform)
			{
				UnityEngine.Quaternion rotation = this.leftDoor.rotation;
				UnityEngine.Vector3 euler = rotation.eulerAngles;
				// The doors snap straight to their open angles; only the closing is smoothed.
				euler.y = leftDoorAngle;
				rotation.eulerAngles = euler;
				this.leftDoor.rotation = rotation;
				rotation = this.rightDoor.rotation;
				euler = rotation.eulerAngles;
				euler.y = rightDoorAngle;
				rotation.eulerAngles = euler;
				this.rightDoor.rotation = rotation;
				gateOpenTime = UnityEngine.Time.time;
				this.lastHit = hit.transform;
				if (GlobalVars.sound) audio.PlayOneShot(this.gateOpen);
			}
		}
		else if (!((UnityEngine.Time.time - gateOpenTime) <= 1))
		{
			// Reached only when the ray is clear and more than a second has passed since opening.
			if (this.leftDoor.rotation != leftDoorOrg)
			{
				// A Slerp with t = 2·deltaTime moves each door a fixed share of the remaining
				// angle per frame, about 3% at 60 fps. So the doors ease toward rest rather than
				// stopping at a set time.
				this.leftDoor.rotation = UnityEngine.Quaternion.Slerp(this.leftDoor.rotation, leftDoorOrg, (UnityEngine.Time.deltaTime * 2));
				this.rightDoor.rotation = UnityEngine.Quaternion.Slerp(this.rightDoor.rotation, rightDoorOrg, (UnityEngine.Time.deltaTime * 2));
			}
			
		}
	}
	
	public virtual   void SetupFlags() {
		int f = 0;
		int flg;
		UnityEngine.Transform flag;
		for (flg = 0; (flg < flags.Length); flg += 1)
		{
			// With int bounds the upper bound is excluded, so this picks resource flag1, flag2 or
			// flag3.
			f = UnityEngine.Random.Range(1, 4);
			flag = flags[flg];
			fl = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("flag" + f), flag.position, flag.rotation) as UnityEngine.GameObject;
			fl.transform.parent = flag;
			fl = null;
			// When mode is above 1, only the first anchor gets a flag, which matches flagsCount of
			// 1.
			if (GlobalVars.mode > 1) break;
		}
	}
	
	public virtual  System.Collections.IEnumerator Lose() {
		// Objects tagged ground play their happy animation as the reaction to defeat.
		UnityEngine.GameObject[] enemies = UnityEngine.GameObject.FindGameObjectsWithTag("ground");
		foreach (UnityEngine.GameObject enemy in enemies)
		{
			enemy.animation.CrossFade("happy");
		}
		
		GlobalVars.isOver = true;
		
		if (GlobalVars.sound) audio.PlayOneShot(this.defeat);
		
		yield return new UnityEngine.WaitForSeconds(3);
		
		UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Defeat"), new UnityEngine.Vector3(0.5f, -0.5f, 3), UnityEngine.Quaternion.identity);
	}
	
	public virtual   void SetFlag() {
		// Extra flags are lost before base flags, extra ones oldest first, base ones from the
		// highest index down.
		if (this.extraflagsCount > 0)
		{
			this.extraflagsCount--;
			// After the decrement the index is updateLevel - extraflagsCount - 1. For example,
			// with 3 added, it hides index 0, then 1, then 2.
			this.extraflags[this.updateLevel - this.extraflagsCount - 1].gameObject.SetActiveRecursively(false);
		}
		else if (this.flagsCount > 0)
		{
			this.flagsCount--;
			this.flags[this.flagsCount].gameObject.SetActiveRecursively(false);
		}
		
		// The total counts every extra ever added, so it does not shrink as flags are lost.
		this.flagsGUI.text = ((this.flagsCount + this.extraflagsCount ) + "/" + (this.flagsLength + this.updateLevel));
		this.flagsGUI2.text = this.flagsGUI.text;
		
		if (GlobalVars.sound) audio.PlayOneShot(hitCastle);
		
	}
	
	public virtual   void AddFlag() {
		this.extraflagsCount++;
		int f = UnityEngine.Random.Range(1, 4);
		// Each call uses the next anchor, so extraflags must hold more entries than there are
		// AddFlag calls.
		fl = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("flag" + f), extraflags[updateLevel].position, extraflags[updateLevel].rotation) as UnityEngine.GameObject;
		fl.transform.parent = extraflags[updateLevel];
		fl = null;
		updateLevel++;
		
		this.flagsGUI.text = ((this.flagsCount + this.extraflagsCount) + "/" + (this.flagsLength + this.updateLevel));
		this.flagsGUI2.text = this.flagsGUI.text;
	}
	
	public virtual   void Won() {
		if (GlobalVars.mode == 1)
		{
			// Stars come from the ratio of flags kept. Above 0.8 gives 3; 0.5 to 0.8 gives 2
			// unless 3 is stored; below 0.5 gives 1 unless 2 or 3 is stored. For example, 4 of 5
			// kept is exactly 0.8 and gets 2.
			if (!(((this.flagsCount * 1f) / (this.flagsLength * 1f)) <= 0.8f)) UnityEngine.PlayerPrefs.SetInt("Level" + GlobalVars.level, 3); else if (!(((this.flagsCount * 1f) / (this.flagsLength * 1f)) < 0.5f)) {
				if (UnityEngine.PlayerPrefs.GetInt("Level" + GlobalVars.level) != 3) UnityEngine.PlayerPrefs.SetInt("Level" + GlobalVars.level, 2);
			} else if (UnityEngine.PlayerPrefs.GetInt("Level" + GlobalVars.level) != 3 && UnityEngine.PlayerPrefs.GetInt("Level" + GlobalVars.level) != 2) UnityEngine.PlayerPrefs.SetInt("Level" + GlobalVars.level, 1);
			// Writes 4 for the next level, only up to level 9 and only while its key is still 0.
			if (GlobalVars.level < 9 && UnityEngine.PlayerPrefs.GetInt("Level" + (GlobalVars.level + 1)) == 0)
			{
				UnityEngine.PlayerPrefs.SetInt("Level" + (GlobalVars.level + 1), 4);
			}
		}
		else if (GlobalVars.mode == 2) UnityEngine.PlayerPrefs.SetInt("Level" + GlobalVars.level + "-2", 1); else if (GlobalVars.mode == 3) UnityEngine.PlayerPrefs.SetInt("Level" + GlobalVars.level + "-3", 1);
		UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Victoria"), new UnityEngine.Vector3(0.5f, -0.5f, 3), UnityEngine.Quaternion.identity);
		if (GlobalVars.sound) audio.PlayOneShot(UnityEngine.Resources.Load("Victory") as UnityEngine.AudioClip);
	}
}

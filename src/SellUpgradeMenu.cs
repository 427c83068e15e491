/*
 * Runs the sell/upgrade popup for game.activeObject on the Turrets object. Start finds the
 * matching MagicHouse or TurretControl component, or neither for the castle. Each frame Update
 * turns upgrade blue when cash covers the next level, shows max at level 3, and turns sell yellow
 * with its refund. A press acts on a button only if its texture marks it ready, sending
 * UpdateCastle, UpgradeTurret or SellTurret to Turrets.
 */
using System;

public class SellUpgradeMenu : UnityEngine.MonoBehaviour    
{
	game g;
	UnityEngine.GameObject t;
	public UnityEngine.GUITexture sell;
	public UnityEngine.GUITexture upgrade;
	public UnityEngine.Texture2D yellow;
	public UnityEngine.Texture2D blue;
	public UnityEngine.Texture2D max;
	public UnityEngine.GUIText sellCost;
	public UnityEngine.GUIText upgradeCost;
	public UnityEngine.Font tinyFont;
	
	TurretControl turretControl;
	MagicHouse magicHouse;
	
	public virtual   void Awake() {
		useGUILayout = false;
	}
	
	public virtual   void Start() {
		t = UnityEngine.GameObject.Find("Turrets");
		g = t.GetComponent(typeof(game)) as game;
		
		// Screens narrower than 500 pixels switch both cost labels to the smaller font.
		if (UnityEngine.Screen.width < 500)
		{
			sellCost.font = tinyFont;
			upgradeCost.font = tinyFont;
		}
		
		if (g.activeObject != null)
		{
			// The choice is made by object name: MagicHouse, CastleCollider, or any other name,
			// which is treated as a turret.
			if (g.activeObject.name == "MagicHouse") magicHouse = g.activeObject.GetComponent(typeof(MagicHouse)) as MagicHouse; else if (g.activeObject.name != "CastleCollider") turretControl = g.activeObject.GetComponent(typeof(TurretControl)) as TurretControl;
		}
	}
	
	public virtual   void Update() {
		PlayerMouseControl();
		if (g.activeObject != null)
		{
			if ((g.activeObject.name == "MagicHouse") && magicHouse != null)
			{
				// The buttons keep their starting look until the building is both ready and
				// upgradable.
				if (magicHouse.isReady && magicHouse.isUpdate)
				{
					if (magicHouse.updateLevel < 3)
					{
						if (AvailableCash(g.activeObject.name, magicHouse.updateLevel)) upgrade.texture = blue;
						upgradeCost.text = GetUpgradeCost() + string.Empty;
					}
					else if (magicHouse.updateLevel == 3)
					{
						upgrade.texture = max;
						upgradeCost.text = string.Empty;
					}
					sell.texture = yellow;
					sellCost.text = GetSellCost() + string.Empty;
				}
			}
			else if (g.activeObject.name == "CastleCollider")
			{
				// The castle has two upgrades, indexes 0 and 1 of castlePrice. This branch never
				// turns sell yellow, so the castle cannot be sold.
				if (((g.castleUpdateLevel < 2) && game.cash >= g.castlePrice[g.castleUpdateLevel])) upgrade.texture = blue;
				if (g.castleUpdateLevel < 2) upgradeCost.text = GetUpgradeCost() + string.Empty;
			}
			else if ((g.activeObject.tag == "Turret" && turretControl != null) && (turretControl.isReady && turretControl.isUpdate))
			{
				if (turretControl.updateLevel < 3)
				{
					if (AvailableCash(g.activeObject.name, turretControl.updateLevel)) upgrade.texture = blue;
					upgradeCost.text = GetUpgradeCost() + string.Empty;
				}
				else if (turretControl.updateLevel == 3)
				{
					upgrade.texture = max;
					upgradeCost.text = string.Empty;
				}
				sell.texture = yellow;
				sellCost.text = GetSellCost() + string.Empty;
			}
		}
	}
	
	public virtual   void PlayerMouseControl() {
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			if ((this.upgrade.HitTest(UnityEngine.Input.mousePosition) && this.upgrade.texture == blue))
			{
				// Upgrade and sell are checked against their textures, so a button not yet
				// coloured does nothing.
				if (g.activeObject.name == "CastleCollider") t.SendMessage("UpdateCastle"); else t.SendMessage("UpgradeTurret");
			}
			else if (this.sell.HitTest(UnityEngine.Input.mousePosition) && this.sell.texture == yellow)
			{
				t.SendMessage("SellTurret");
			}
			// Any press closes the popup, whether or not it hit a button.
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Each price entry holds the upgrade cost in x and the refund in y, and updateLevel indexes
	/// the next level. A name not listed returns false.
	/// </summary>
	public virtual   bool AvailableCash(string turretName, int updateLevel) {
		bool cond = default(bool);
		if (turretName == "Martillo")
		{
			if (game.cash >= g.martillo.price[updateLevel].x) cond = true;
		}
		else if (turretName == "Arbalet")
		{
			if (game.cash >= g.arbalet.price[updateLevel].x) cond = true;
		}
		else if (turretName == "Laser")
		{
			if (game.cash >= g.laser.price[updateLevel].x) cond = true;
		}
		else if (turretName == "Catapult")
		{
			if (game.cash >= g.catapult.price[updateLevel].x) cond = true;
		}
		else if (turretName == "MagicHouse")
		{
			if (game.cash >= g.magic.price[updateLevel].x) cond = true;
		}
		return cond;
	}
	
	public virtual   int GetSellCost() {
		int sellCost = default(int);
		// The refund uses the current level's entry, at updateLevel - 1; for example, level 2
		// reads price[1].y. A name matching no case, such as CastleCollider, returns 0.
		if (g.activeObject.name == "Arbalet" && turretControl != null) sellCost = (int) g.arbalet.price[turretControl.updateLevel - 1].y; else if (g.activeObject.name == "Martillo" && turretControl != null) sellCost = (int) g.martillo.price[turretControl.updateLevel - 1].y; else if (g.activeObject.name == "Laser" && turretControl != null) sellCost = (int) g.laser.price[turretControl.updateLevel - 1].y; else if ((g.activeObject.name == "Catapult" && turretControl != null)) sellCost = (int) g.catapult.price[turretControl.updateLevel - 1].y; else if ((g.activeObject.name == "MagicHouse" && magicHouse != null)) sellCost = (int) g.magic.price[magicHouse.updateLevel - 1].y;
		return sellCost;
	}
	
	public virtual   int GetUpgradeCost() {
		int upgradeCost = default(int);
		// The cost uses the next level's entry, at updateLevel; level 2 reads price[2].x. Update
		// calls this only below level 3, so the turret indexes reach at most 2.
		if (g.activeObject.name == "Arbalet" && turretControl != null) upgradeCost = (int) g.arbalet.price[turretControl.updateLevel].x; else if (g.activeObject.name == "Martillo" && turretControl != null) upgradeCost = (int) g.martillo.price[turretControl.updateLevel].x; else if (g.activeObject.name == "Laser" && turretControl != null) upgradeCost = (int) g.laser.price[turretControl.updateLevel].x; else if ((g.activeObject.name == "Catapult" && turretControl != null)) upgradeCost = (int) g.catapult.price[turretControl.updateLevel].x; else if ((g.activeObject.name == "MagicHouse" && magicHouse != null)) upgradeCost = (int) g.magic.price[magicHouse.updateLevel].x; else if (g.activeObject.name == "CastleCollider") upgradeCost = g.castlePrice[g.castleUpdateLevel];
		return upgradeCost;
	}
}

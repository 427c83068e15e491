/*
 * Tests for building, upgrading and selling turrets and for the turret, rocket, enemy, explosion
 * and castle scripts. Turrets makes the game with a given cash and a base is picked through
 * activeObject or Opened. AddTurret, UpgradeTurret or SellTurret is then sent, so the cash figures
 * trace each price, and game time is advanced with Host.Run and Host.Frame.
 */
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void BuildsUpgradesAndSellsOnTheActiveBase()
	{
		// Making the game after loading Level2 records the level name and clears the isOver and
		// weapon values set here.
		Application.LoadLevel("Level2");
		GlobalVars.isOver = true;
		GlobalVars.weapon = 3;
		game g = Turrets(200);
		Assert.Equal("Level2", game.levelName);
		Assert.False(GlobalVars.isOver);
		Assert.Equal(0, GlobalVars.weapon);
		GameObject b = Base("MBase");
		b.transform.position = new Vector3(3, 0, 1);
		g.activeObject = b;
		// Magic costs 70 (200 to 130); the house takes the base's x, is ready at once and hides
		// the base's flag.
		g.SendMessage("AddTurret", "morado");
		MagicHouse house = GameObject.Find("MagicHouse").GetComponent<MagicHouse>();
		Assert.Equal(130, game.cash);
		Assert.Equal(3, house.transform.position.x);
		Assert.True(house.isReady);
		Assert.False(b.GetComponent<BaseManager>().bandera.active);
		g.activeObject = house.gameObject;
		// The upgrade costs 80 (130 to 50); selling refunds 70 (50 to 120), shows the flag again
		// and removes the house on the next frame.
		g.SendMessage("UpgradeTurret");
		Assert.Equal(50, game.cash);
		Assert.Equal(2, house.updateLevel);
		g.SendMessage("SellTurret");
		Assert.Equal(120, game.cash);
		Assert.True(b.GetComponent<BaseManager>().bandera.active);
		Host.Frame();
		Assert.True(house == null);
	}
}

public class SellUpgradeMenuTests : SceneTest
{
	static SellUpgradeMenu Menu(GameObject picked) { return Opened<SellUpgradeMenu>(picked); }

	[Fact]
	public void ShowsCostsAndUpgradesOrSells()
	{
		game g = Turrets(100);
		GameObject b = Base("Base");
		g.activeObject = b;
		g.SendMessage("AddTurret", "blue");
		GameObject t = GameObject.Find("Arbalet");
		SellUpgradeMenu m = Menu(t);
		// With 50 left after the 50-cost arbalet, the 60 upgrade is unlit; once cash is 100 and a
		// frame passes, upgrading costs 60 and closes the menu.
		Assert.Equal("60", m.upgradeCost.text);
		Assert.NotSame(m.blue, m.upgrade.texture);
		Assert.Equal("25", m.sellCost.text);
		Assert.Same(m.yellow, m.sell.texture);
		game.cash = 100;
		Host.Frame();
		Press(m.upgrade);
		Assert.Equal(40, game.cash);
		Assert.Equal(2, t.GetComponent<TurretControl>().updateLevel);
		Assert.True(m == null);
		m = Menu(t);
		// At level 2 the prices rise to 70 and 50, so selling takes cash from 40 to 90 and frees
		// the base.
		Assert.Equal("70", m.upgradeCost.text);
		Assert.Equal("50", m.sellCost.text);
		Press(m.sell);
		Assert.Equal(90, game.cash);
		Assert.True(b.GetComponent<BaseManager>().bandera.active);
		Assert.True(t == null);
	}

	[Fact]
	public void MaxLevelCastleAndNarrowScreens()
	{
		// At a screen width of 480 pixels the cost labels use tinyFont.
		Screen.width = 480;
		game g = Turrets(500);
		g.activeObject = Base("Base");
		g.SendMessage("AddTurret", "red");
		GameObject t = GameObject.Find("Laser");
		// Two SetUpdated calls reach the top level: upgrade shows max with an empty price, and
		// pressing it leaves cash at 420 of 500.
		t.SendMessage("SetUpdated", true);
		t.SendMessage("SetUpdated", true);
		SellUpgradeMenu m = Menu(t);
		Assert.Same(m.max, m.upgrade.texture);
		Assert.Equal("", m.upgradeCost.text);
		Assert.Equal("160", m.sellCost.text);
		Assert.Same(m.tinyFont, m.sellCost.font);
		Press(m.upgrade);
		Assert.Equal(420, game.cash);
		MyBase castle = Castle(3);
		m = Menu(castle.gameObject);
		// A castle upgrade costs 100 and adds a flag; at castleUpdateLevel 2 no price is set and
		// the button is unlit.
		Assert.Equal("100", m.upgradeCost.text);
		Press(m.upgrade);
		Assert.Equal(320, game.cash);
		Assert.Equal("4/4", castle.flagsGUI.text);
		g.castleUpdateLevel = 2;
		m = Menu(castle.gameObject);
		Assert.Null(m.upgradeCost.text);
		Assert.NotSame(m.blue, m.upgrade.texture);
	}
}

public class TurretTests : SceneTest
{
	static TurretControl Build(string colour)
	{
		game g = Turrets(500);
		g.activeObject = Base("Base");
		g.SendMessage("AddTurret", colour);
		// Returns the script of the first Turret-tagged object after building on a fresh base with
		// 500 cash.
		return GameObject.FindGameObjectsWithTag("Turret")[0].GetComponent<TurretControl>();
	}

	[Fact]
	public void ArbaletAimsLoadsAndFiresAfterItsBuildAnimation()
	{
		Application.LoadLevel("Level1");
		Enemy e = Foe(new Vector3(3, 0, 0), 15);
		TurretControl t = Build("blue");
		// In Level1 the first arbalet shows its level-one model and one upgrade hint; by 0.8 s a
		// bolt is loaded on the turret with the mount turned past yaw 45 toward +x, and by 1.2 s
		// it is released with damage 10.
		Assert.True(t.level1.active && !t.level2.active);
		Assert.Equal(1, Count("UpgradeHelp(Clone)"));
		Host.Run(0.8f);
		Rocket bolt = GameObject.Find("Bolt(Clone)").GetComponent<Rocket>();
		Assert.NotNull(bolt.transform.parent);
		Assert.True(t.mount1.rotation.eulerAngles.y > 45);
		Host.Run(0.4f);
		Assert.Null(bolt.transform.parent);
		Assert.Equal(10, bolt.damage);
		Assert.Equal(10, bolt.GetComponent<TurretProperties>().damage);
		Host.Run(2.1f);
		// The bolt ends at waypoint3; two hits of 10 take 15 health to 5 and then to a Died tag.
		Assert.Equal(t.waypoint3.position.x, bolt.transform.position.x, 3);
		e.OnTriggerEnter(bolt.GetComponent<Collider>());
		Assert.Equal(5, e.health);
		Assert.Equal("ground", e.tag);
		e.OnTriggerEnter(bolt.GetComponent<Collider>());
		Assert.Equal("Died", e.tag);
	}

	[Fact]
	public void LaserBurnsPerSecondAndHurtsOncePerTarget()
	{
		Enemy e = Foe(new Vector3(3, 0, 0));
		TurretControl t = Build("red");
		t.damage = 20;
		// By 1.2 s the beam's end lies 3 along z, the enemy's distance; the hurt animation ends by
		// 2.2 s, with 22 to 28 health lost at damage 20.
		Host.Run(1.2f);
		Assert.True(t.rocket1.gameObject.active);
		Assert.Equal(3, t.rocket1.GetComponent<LineRenderer>().positions[1].z, 3);
		Assert.True(e.animation.IsPlaying("vaivui"));
		Host.Run(1);
		Assert.False(e.animation.IsPlaying("vaivui"));
		Assert.InRange(e.health, 72, 78);
	}

	[Fact]
	public void TargetsOnlyEnemiesInRangeAtFloorHeightAndDropsTheDead()
	{
		Enemy high = Foe(new Vector3(0, 1, 2)), far = Foe(new Vector3(7, 0, 0)), near = Foe(new Vector3(0, 0, -3));
		TurretControl t = Build("red");
		// The enemies at height 1 and at distance 7 are skipped while the one 3 away is burnt; a
		// Died tag turns the beam off on the next frame, and distance 4 is in range.
		Host.Run(1.5f);
		Assert.Equal(100, high.health);
		Assert.Equal(100, far.health);
		Assert.True(near.health < 100);
		near.tag = "Died";
		Host.Frame();
		Assert.False(t.rocket1.gameObject.active);
		far.transform.position = new Vector3(4, 0, 0);
		Host.Run(1);
		Assert.True(far.health < 100);
	}

	[Fact]
	public void UpgradeSwitchesModelsAddsDamageAndShortensTheReload()
	{
		TurretControl t = Build("green");
		// The level-two model sets damage 35, and with reload time 2 the turret can fire again
		// between 0.9 s and 1.1 s.
		t.rocketReloadTime = 2;
		t.SetUpdated(true);
		Assert.True(t.level2.active && !t.level1.active);
		Assert.Equal(35, t.damage);
		Host.Run(0.9f);
		Assert.False(t.rocketCanFire);
		Host.Run(0.2f);
		Assert.True(t.rocketCanFire);
	}
}

public class RocketTests : SceneTest
{
	static Rocket Bolt(bool rigid)
	{
		Rocket r = Script<Rocket>("Bolt");
		r.isRigid = rigid;
		r.rocketSpeed = 10;
		r.selfDestructionTime = 3;
		return Activate(r);
	}

	[Fact]
	public void FliesForwardAndHurtsTheEnemyItHits()
	{
		Rocket r = Bolt(false);
		Enemy e = Foe(new Vector3(0, 0, 5));
		r.SendMessage("SetDamage", 30);
		// Speed 10 for 0.2 s gives z 2; a hit of 30 leaves 70 health and the bolt goes on the next
		// frame.
		Host.Run(0.2f);
		Assert.Equal(2, r.transform.position.z, 3);
		r.OnTriggerEnter(e.GetComponent<Collider>());
		Assert.Equal(70, e.health);
		Host.Frame();
		Assert.True(r == null);
	}

	[Fact]
	public void RigidFollowsItsPathHarmlesslyAndSelfDestructs()
	{
		Rocket r = Bolt(true);
		Enemy e = Foe(Vector3.zero);
		r.SetPath(new[] { new Vector3(0, 2, 2), new Vector3(0, 0, 4) });
		r.SetDamage(30);
		// A rigid bolt ends its path at z 4, does no damage on a hit, and is destroyed between 2.1
		// s and 3.1 s.
		Host.Run(2.1f);
		Assert.Equal(4, r.transform.position.z, 3);
		r.OnTriggerEnter(e.GetComponent<Collider>());
		Assert.Equal(100, e.health);
		Assert.True(r != null);
		Host.Run(1);
		Assert.True(r == null);
	}
}

public class EnemyTests : SceneTest
{
	[Fact]
	public void DamageKillsAndTheBodyGoesASecondLater()
	{
		Enemy e = Foe(Vector3.zero, 100);
		// 60 rocket damage leaves the enemy alive; 40 laser damage, sent as a float, kills it, and
		// the body goes between 0.9 s and 1.1 s.
		e.SendMessage("RestRocketHealth", 60);
		Assert.Equal("ground", e.tag);
		e.SendMessage("RestHealthLaser", 40f);
		Assert.Equal("Died", e.tag);
		e.SendMessage("ShowVaiVui");
		Assert.True(e.animation.IsPlaying("vaivui"));
		Host.Run(0.9f);
		Assert.True(e != null);
		Host.Run(0.2f);
		Assert.True(e == null);
	}
}

public class BallExplotionTests : SceneTest
{
	[Fact]
	public void BallMakesANamedExplosionOnTheRoad()
	{
		// The ball is cloned from a prefab; a grass trigger adds one object, while a caminito
		// trigger makes Explotion2 at height 0.8 with sound, gone between 1.1 s and 1.3 s.
		GameObject ball = Host.Prefab(Script<BallExplotion>("Ball2").gameObject);
		BallExplotion b = ((GameObject)Object.Instantiate(ball, new Vector3(1, 1, 1), Quaternion.identity)).GetComponent<BallExplotion>();
		int before = Count("");
		b.OnTriggerEnter(new GameObject("grass").AddComponent<Collider>());
		Assert.Equal(before + 1, Count(""));
		b.OnTriggerEnter(new GameObject("caminito").AddComponent<Collider>());
		GameObject bang = GameObject.Find("Explotion2");
		Assert.Equal(0.8f, bang.transform.position.y, 3);
		Assert.True(bang.audio.isPlaying);
		Host.Run(1.1f);
		Assert.True(bang != null);
		Host.Run(0.2f);
		Assert.True(bang == null);
	}
}

public class CastleTests : SceneTest
{
	[Fact]
	public void FlagsFallExtraFirstAndTheLastOneLoses()
	{
		MyBase c = Castle(3);
		Enemy e = Foe(new Vector3(0, 0, 20));
		Host.Frame();
		Assert.Equal("3/3", c.flagsGUI.text);
		c.AddFlag();
		Assert.Equal("4/4", c.flagsGUI.text);
		// SetFlag takes the extra flag first, so flags[2] still shows at 3/4.
		c.SetFlag();
		Assert.Equal("3/4", c.flagsGUI2.text);
		Assert.False(c.extraflags[0].gameObject.active);
		Assert.True(c.flags[2].gameObject.active);
		c.SetFlag();
		c.SetFlag();
		c.SetFlag();
		Assert.Equal("0/4", c.flagsGUI.text);
		// At 0/4 the next frame ends the game with the happy animation and the defeat clip; the
		// Defeat screen appears between 2.9 s and 3.1 s.
		Host.Frame();
		Assert.True(GlobalVars.isOver);
		Assert.True(e.animation.IsPlaying("happy"));
		Assert.Contains(c.defeat, c.audio.played);
		Host.Run(2.9f);
		Assert.Equal(0, Count("Defeat(Clone)"));
		Host.Run(0.2f);
		Assert.Equal(1, Count("Defeat(Clone)"));
	}

	[Fact]
	public void WinningRecordsStarsAndUnlocks()
	{
		MyBase c = null;
		void Win(int lost)
		{
			c = Castle(5);
			Host.Frame();
			for (int i = 0; i < lost; i++) c.SetFlag();
			c.Won();
		}
		Win(3);
		// Losing 3 of 5 flags gives Level1 1 star and writes 4 under Level2; Victory is the fourth
		// clip played.
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level2"));
		Assert.Equal(1, Count("Victoria(Clone)"));
		Assert.Equal("Victory", c.audio.played[3].name);
		Win(1);
		Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
		Win(3);
		// The best result is kept: a worse win leaves 2 stars, and a flawless one reaches 3.
		Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
		Win(0);
		Win(1);
		Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
		PlayerPrefs.SetInt("Level2", 2);
		// An existing Level2 value stays, and at level 9 nothing is written under Level10.
		Win(0);
		Assert.Equal(2, PlayerPrefs.GetInt("Level2"));
		GlobalVars.level = 9;
		Win(0);
		Assert.Equal(0, PlayerPrefs.GetInt("Level10"));
		GlobalVars.mode = 2;
		// Mode 2 gives the castle one flag and a -2 key; mode 3 uses a -3 key.
		Win(0);
		Assert.Equal("1/1", c.flagsGUI.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Level9-2"));
		GlobalVars.mode = 3;
		Win(0);
		Assert.Equal(1, PlayerPrefs.GetInt("Level9-3"));
	}

	[Fact]
	public void GateOpensForANearEnemyAndClosesAfterASecond()
	{
		MyBase c = Castle(3);
		Enemy e = Foe(new Vector3(3, 0, 0));
		Host.Frame();
		// An enemy 3 away opens the doors with the gateOpen clip; after it moves to 8 they stay
		// open past 0.9 s and are shut by 4.9 s.
		Assert.Equal(90, c.leftDoor.rotation.eulerAngles.y, 1);
		Assert.Equal(270, c.rightDoor.rotation.eulerAngles.y, 1);
		Assert.Contains(c.gateOpen, c.audio.played);
		e.transform.position = new Vector3(8, 0, 0);
		Host.Run(0.9f);
		Assert.Equal(90, c.leftDoor.rotation.eulerAngles.y, 1);
		Host.Run(4);
		Assert.True(c.leftDoor.rotation == Quaternion.identity);
	}
}

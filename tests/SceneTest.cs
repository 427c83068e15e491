/*
 * Sets up test scenes the way a level's scene file would, building objects from the game's scripts
 * and driving them through Host. The constructor puts Host and the static game state back to fixed
 * values before every test, and the assembly attribute stops tests from running in parallel over
 * those shared statics. Script creates an inactive object, the caller sets fields on it, and then
 * Activate switches it on. Child, Points and Fill add the children and assets a scene would
 * supply. Projectile and Turret register prefabs with Host.Prefab, and Turrets combines them into
 * the level's game object.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes from the scripts on the engine stand-in, as a scene file would, on a fresh world.
public abstract class SceneTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so these resets run before every test.
	/// </summary>
	protected SceneTest()
	{
		Host.Reset();
		GlobalVars.sound = true;
		// The chained assignment sets all five flags to false.
		GlobalVars.isOver = GlobalVars.canRotate = GlobalVars.gatesShowed = GlobalVars.upgradeMenuShowed = GlobalVars.isCarrito = false;
		GlobalVars.mode = GlobalVars.level = 1;
		GlobalVars.weapon = 0;
		BannerSysVars.initBanner = BannerSysVars.loadedBanner = false;
		game.cash = 0;
		game.levelName = null;
	}

	// An inactive object holding the script; Activate then runs its Awake.
	protected static T Script<T>(string name, params Type[] others) where T : Component
	{
		GameObject go = new GameObject(name);
		go.active = false;
		// The extra components are added before T, so they are already on the object alongside the
		// script.
		foreach (Type t in others) go.AddComponent(t);
		return go.AddComponent<T>();
	}

	protected static T Activate<T>(T script) where T : Component
	{
		script.gameObject.active = true;
		return script;
	}

	protected static GameObject Child(Component parent, string name, Vector3 local = default)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	// Fills the script's empty public fields as its scene would: a child button or text, a child
	// transform, a texture, clip or font named after the field.
	protected static T Fill<T>(T script) where T : Component
	{
		int buttons = 0;
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			// Fields that already hold a value, such as those set by an initializer, are left as
			// they are.
			if (f.GetValue(script) != null) continue;
			Type type = f.FieldType;
			object value = null;
			if (type == typeof(GUITexture))
			{
				// Buttons are laid out eight to a row in steps of 0.1. For example, the fourth
				// button (buttons = 3) sits at (0.4, 0.1), and the ninth (buttons = 8) starts a
				// new row at (0.1, 0.2).
				Vector3 at = new Vector3(0.1f + 0.1f * (buttons % 8), 0.1f + 0.1f * (buttons / 8), 0);
				GUITexture button = Child(script, f.Name, at).AddComponent<GUITexture>();
				button.texture = new Texture2D { name = f.Name };
				// The 40 by 40 inset is centred on the button's position.
				button.pixelInset = new Rect(-20, -20, 40, 40);
				buttons++;
				value = button;
			}
			else if (type == typeof(GUIText)) value = Child(script, f.Name).AddComponent<GUIText>();
			else if (type == typeof(Transform)) value = Child(script, f.Name).transform;
			else if (typeof(Texture).IsAssignableFrom(type) || type == typeof(AudioClip) || type == typeof(Font))
				value = Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type);
			// Components are skipped because they already carry their child object's name.
			if (value is UnityEngine.Object asset && !(value is Component)) asset.name = f.Name;
			if (value != null) f.SetValue(script, value);
		}
		return script;
	}

	protected static Transform[] Points(Component parent, int count)
	{
		// The points sit one unit apart along x, at 0, 1, 2 and so on.
		return Enumerable.Range(0, count).Select(i => Child(parent, "point" + i, new Vector3(i, 0, 0)).transform).ToArray();
	}

	protected static void Press(GUITexture button)
	{
		Vector3 p = button.transform.position;
		// The button's position is treated as a fraction of the screen and scaled to pixels. For
		// example, (0.4, 0.1) on an 800 by 600 screen becomes (320, 60).
		Host.Press(p.x * Screen.width, p.y * Screen.height);
	}

	protected static void Release(GUITexture button)
	{
		Vector3 p = button.transform.position;
		Host.Release(p.x * Screen.width, p.y * Screen.height);
	}

	protected static int Count(string name)
	{
		// Only objects tagged "Untagged" are counted, so turrets ("Turret") and enemies ("ground")
		// are never included.
		return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name.StartsWith(name));
	}

	// An enemy as the levels hold them: tagged ground, on layer 10.
	protected static Enemy Foe(Vector3 position, float health = 100)
	{
		Enemy e = Script<Enemy>("Monster", typeof(Collider), typeof(Animation));
		e.tag = "ground";
		e.gameObject.layer = 10;
		e.transform.position = position;
		e.health = health;
		return Activate(e);
	}

	protected static GameObject Base(string name)
	{
		BaseManager b = Script<BaseManager>(name);
		b.bandera = Child(b, "flag");
		return Activate(b).gameObject;
	}

	protected static GameObject Projectile(string name, bool rigid)
	{
		Rocket r = Script<Rocket>(name, typeof(Collider));
		// Only the rigid shot carries its damage in TurretProperties.
		if (rigid) r.gameObject.AddComponent<TurretProperties>();
		r.isRigid = rigid;
		r.rocketSpeed = 10;
		r.selfDestructionTime = 3;
		return Host.Prefab(r.gameObject);
	}

	// A turret prefab with its three level models; the laser's beam is a child, other projectiles prefabs.
	protected static GameObject Turret(string name, int weaponType, GameObject projectile)
	{
		TurretControl t = Script<TurretControl>(name, typeof(Animation), typeof(AudioSource));
		t.tag = "Turret";
		t.animation.clip = "TurretAnim";
		t.enemyType = "ground";
		t.weaponType = weaponType;
		// Weapon type 2, the catapult, is the only kind that is not rotatable.
		t.rotatable = weaponType != 2;
		t.rotationSpeed = 5;
		t.fireRange = 5;
		t.damage = 10;
		t.rocketReloadTime = 1;
		t.floorLevel = Child(t, "floor").transform;
		Transform[] waypoints = Points(t, 3);
		t.waypoint1 = waypoints[0];
		t.waypoint2 = waypoints[1];
		t.waypoint3 = waypoints[2];
		for (int i = 1; i <= 3; i++)
		{
			GameObject level = Child(t, "level" + i);
			level.AddComponent<Animation>();
			GameObject mount = Child(level.transform, "mount");
			mount.AddComponent<Animation>();
			GameObject rsp = Child(mount.transform, "rsp", new Vector3(0, 0.5f, 0));
			// All three levels share one projectile prefab, while a laser gets a separate beam
			// under each level's mount.
			Transform rocket = projectile != null ? projectile.transform : Child(mount.transform, "beam").AddComponent<LineRenderer>().transform;
			// The fields are looked up by name, from level1 to rocket3. A missing field makes
			// GetField return null, and SetValue then throws.
			typeof(TurretControl).GetField("level" + i).SetValue(t, level);
			typeof(TurretControl).GetField("mount" + i).SetValue(t, mount.transform);
			typeof(TurretControl).GetField("rsp" + i).SetValue(t, rsp.transform);
			typeof(TurretControl).GetField("rocket" + i).SetValue(t, rocket);
		}
		return Host.Prefab(t.gameObject);
	}

	static TurretKind Kind(GameObject prefab, float cost)
	{
		// The three entries are one per turret level. For example, a cost of 50 gives (50, 25),
		// (60, 50) and (70, 100).
		return new TurretKind { prefab = prefab, price = new[] { new Vector2(cost, cost / 2), new Vector2(cost + 10, cost), new Vector2(cost + 20, cost * 2) } };
	}

	// The level's "Turrets" object with its game: builds cost 50, 80, 120, 60 and 70, each level 10 more.
	protected static game Turrets(int cash)
	{
		game g = Script<game>("Turrets");
		g.startCash = cash;
		g.arbalet = Kind(Turret("Arbalet", 1, Projectile("Bolt", true)), 50);
		g.laser = Kind(Turret("Laser", 3, null), 80);
		g.catapult = Kind(Turret("Catapult", 2, Projectile("Ball", true)), 120);
		g.martillo = Kind(Turret("Martillo", 4, Projectile("Hammer", false)), 60);
		// The magic house is a bare MagicHouse prefab, not built through Turret.
		g.magic = Kind(Host.Prefab(Script<MagicHouse>("MagicHouse").gameObject), 70);
		g.castlePrice = new[] { 100, 200 };
		return Activate(g);
	}

	// A menu opened on what the player picked, as the level's selection does.
	protected static T Opened<T>(GameObject picked) where T : Component
	{
		// This needs the "Turrets" object from Turrets to exist already.
		GameObject.Find("Turrets").GetComponent<game>().activeObject = picked;
		T menu = Activate(Fill(Script<T>(typeof(T).Name)));
		Host.Frame();
		return menu;
	}

	protected static MyBase Castle(int flags)
	{
		MyBase c = Fill(Script<MyBase>("CastleCollider", typeof(AudioSource)));
		// The castle gets the requested number of flag points plus two extra flags.
		c.flags = Points(c, flags);
		c.extraflags = Points(c, 2);
		c.leftDoorAngle = 90;
		c.rightDoorAngle = 270;
		return Activate(c);
	}
}

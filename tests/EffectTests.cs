/*
 * Each test builds one object with the script under test, starts it with Activate, advances game
 * time with Host.Run or Host.Frame, then checks transforms, materials, audio and the GlobalVars
 * flags and PlayerPrefs keys that the scripts share. A timed event is bracketed between two runs,
 * such as 0.9 s and 1.1 s, rather than hit exactly.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
	[Fact]
	public void IntroFliesInThenAllowsRotation()
	{
		PlayerPrefs.SetInt("Music", 0);
		CameraMove m = Script<CameraMove>("Camera", typeof(Camera), typeof(AudioSource));
		m.pointB = new Vector3(0, 3, -5);
		m.clouds = new GameObject("Clouds");
		Activate(m);
		// The camera starts at height 7 with culling mask 0; between 0.9 s and 1.1 s the mask
		// becomes -1, which in Unity's layer bitmask is every layer.
		Assert.Equal(7, m.transform.position.y);
		Assert.Equal(0, m.camera.cullingMask);
		Host.Run(0.9f);
		Assert.Equal(0, m.camera.cullingMask);
		Host.Run(0.2f);
		Assert.Equal(-1, m.camera.cullingMask);
		Assert.False(GlobalVars.canRotate);
		// By 3.2 s in all the camera sits at pointB's height of 3, the clouds are destroyed and
		// turning is allowed.
		Host.Run(2.1f);
		Assert.Equal(3, m.transform.position.y, 3);
		Assert.True(m.clouds == null);
		Assert.True(GlobalVars.canRotate);
		Assert.True(m.audio.isPlaying);
	}

	[Fact]
	public void KeysAndOneFingerTurnTheCameraWhileAllowed()
	{
		CameraRotation r = Activate(Script<CameraRotation>("Camera"));
		Input.horizontal = 1;
		// Input turns nothing while canRotate is false; once it is set, 0.2 s of full input gives
		// 10 degrees, so 50 degrees per second.
		Host.Run(0.2f);
		Assert.Equal(0, r.transform.rotation.eulerAngles.y, 3);
		GlobalVars.canRotate = true;
		Host.Run(0.2f);
		Assert.Equal(10, r.transform.rotation.eulerAngles.y, 2);
		Input.horizontal = 0;
		// A one-finger touch that begins and then moves 100 pixels adds 2 degrees to the 10 from
		// the keys.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 0) } };
		Host.Frame();
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(200, 0), deltaPosition = new Vector2(100, 0) } };
		Host.Frame();
		Assert.Equal(12, r.transform.rotation.eulerAngles.y, 2);
		// Once isOver is set, key input no longer turns the camera.
		GlobalVars.isOver = true;
		Input.horizontal = 1;
		Host.Frame();
		Assert.Equal(12, r.transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void HintsShowOnceInModeOne()
	{
		game.levelName = "Level1";
		CameraRotation r = Activate(Script<CameraRotation>("Camera"));
		// Yaw 25 in Level1 shows the gates hint once and sets gatesShowed; yaw 150 in Level4 shows
		// the dynamite hint only in mode 1, and that hint is gone 5 s later.
		r.transform.rotation = Quaternion.Euler(0, 25, 0);
		Host.Run(0.1f);
		Assert.Equal(1, Count("GatesHelp(Clone)"));
		Assert.True(GlobalVars.gatesShowed);
		game.levelName = "Level4";
		GlobalVars.gatesShowed = false;
		GlobalVars.mode = 2;
		r.transform.rotation = Quaternion.Euler(0, 150, 0);
		Host.Frame();
		Assert.Equal(0, Count("DynamiteHelp(Clone)"));
		GlobalVars.mode = 1;
		Host.Run(0.1f);
		Assert.Equal(1, Count("DynamiteHelp(Clone)"));
		Host.Run(5);
		Assert.Equal(0, Count("DynamiteHelp(Clone)"));
	}
}

public class EffectTests : SceneTest
{
	[Fact]
	public void SmoothLookAtTurnsToItsTarget()
	{
		SmoothLookAt s = Script<SmoothLookAt>("Eye", typeof(Rigidbody));
		s.target = new GameObject("Target").transform;
		s.target.position = new Vector3(10, 0, 0);
		Activate(s);
		// One frame turns only 1 to 20 degrees toward the target at +x and 3 s reach yaw 90; with
		// smooth off, the new target at -z is faced (yaw 180) within a single frame.
		Host.Frame();
		Assert.True(s.GetComponent<Rigidbody>().freezeRotation);
		Assert.InRange(s.transform.rotation.eulerAngles.y, 1, 20);
		Host.Run(3);
		Assert.Equal(90, s.transform.rotation.eulerAngles.y, 1);
		s.smooth = false;
		s.target.position = new Vector3(0, 0, -10);
		Host.Frame();
		Assert.Equal(180, s.transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void RotateObjSpinsOnTheFirstAxisAndBobs()
	{
		RotateObj o = Script<RotateObj>("Spinner");
		o.yRotation = o.zRotation = o.move = true;
		Activate(o);
		// Only y spins, 50 degrees in 1 s, even though z is set too; the height moves off -1 but
		// stays within 0.25 of it.
		Host.Run(1);
		Assert.Equal(50, o.transform.rotation.eulerAngles.y, 1);
		Assert.Equal(0, o.transform.rotation.eulerAngles.z, 1);
		Assert.InRange(o.transform.position.y, -1.25f, -0.75f);
		Assert.NotEqual(-1, o.transform.position.y, 3);
	}

	[Fact]
	public void ColorAnimTintsWithOneOfFourColours()
	{
		ColorAnim c = Script<ColorAnim>("Sparks", typeof(ParticleRenderer));
		c.texture = new Texture2D();
		Activate(c);
		Host.Frame();
		object tint = c.renderer.material.Get("_TintColor");
		Assert.Contains(tint, new object[] { Color.red, Color.yellow, Color.cyan, Color.green });
		Assert.Contains(c.renderer.material.Get("_MainTex"), new object[] { null, c.texture });
	}

	[Fact]
	public void TextureAnimScrollsAndFollowsTheSoundSetting()
	{
		TextureAnim t = Script<TextureAnim>("River", typeof(Renderer), typeof(AudioSource));
		t.iSpeed = 0.5f;
		t.dir = 1;
		Activate(t);
		// Speed 0.5 with dir 1 gives a vertical offset of -0.5 after 1 s; the audio follows
		// GlobalVars.sound from the next frame.
		Host.Run(1);
		Assert.Equal(-0.5f, ((Vector2)t.renderer.material.Get("_MainTexOffset")).y, 3);
		Assert.True(t.audio.isPlaying);
		GlobalVars.sound = false;
		Host.Frame();
		Assert.False(t.audio.isPlaying);
		GlobalVars.sound = true;
		Host.Frame();
		Assert.True(t.audio.isPlaying);
	}

	[Fact]
	public void RaiseSpiritRisesFadesAndGoes()
	{
		RaiseSpirit s = Script<RaiseSpirit>("Spirit");
		Child(s, "body").AddComponent<Renderer>();
		s.transform.position = new Vector3(1, 0, 0);
		Activate(s);
		// In 0.1 s x, y and the child's alpha each change by 0.05, with the pitch at 270; by 2.1 s
		// the spirit is destroyed.
		Host.Run(0.1f);
		Assert.Equal(270, s.transform.rotation.eulerAngles.x, 1);
		Assert.Equal(0.95f, s.transform.position.x, 3);
		Assert.Equal(0.05f, s.transform.position.y, 3);
		Assert.Equal(0.95f, s.GetComponentInChildren(typeof(Renderer)).renderer.material.color.a, 3);
		Host.Run(2);
		Assert.True(s == null);
	}

	[Fact]
	public void SpeedTextCountsUpToThreeAndGoes()
	{
		SpeedText first = Activate(Script<SpeedText>("Speed"));
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("holdit"));
		// The holdit key stops at 3 although four texts are made; the first one is removed between
		// 1.9 s and 2.1 s.
		for (int i = 0; i < 3; i++) Activate(Script<SpeedText>("Speed"));
		Host.Run(1.9f);
		Assert.Equal(3, PlayerPrefs.GetInt("holdit"));
		Assert.True(first != null);
		Host.Run(0.2f);
		Assert.True(first == null);
	}

	[Fact]
	public void SuperCarFollowsThePathUntilTheFinish()
	{
		iTweenPath path = Script<iTweenPath>("Path");
		path.pathName = "Path";
		path.nodes.Add(Vector3.zero);
		path.nodes.Add(new Vector3(10, 0, 0));
		Activate(path);
		GlobalVars.isCarrito = true;
		SuperCar car = Script<SuperCar>("Car", typeof(AudioSource));
		car.mSpeed = 0.5f;
		car.dieClip = new AudioClip();
		Activate(car);
		// On the 10-unit path, mSpeed 0.5 puts the car at x 5 facing +x after 1 s; isOver then
		// freezes it, and a Finish-tagged trigger destroys it and clears isCarrito.
		Host.Run(1);
		Assert.Equal(5, car.transform.position.x, 1);
		Assert.Equal(90, car.transform.rotation.eulerAngles.y, 1);
		Assert.True(car.audio.isPlaying);
		GlobalVars.isOver = true;
		Host.Run(0.5f);
		Assert.Equal(5, car.transform.position.x, 1);
		car.PlayClip();
		Assert.Same(car.dieClip, car.audio.played[0]);
		GameObject finish = new GameObject("Finish");
		finish.tag = "Finish";
		car.OnTriggerEnter(finish.AddComponent<Collider>());
		Host.Frame();
		Assert.True(car == null);
		Assert.False(GlobalVars.isCarrito);
	}
}

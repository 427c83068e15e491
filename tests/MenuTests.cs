/*
 * Tests for the menu and overlay screens. Fill sets up a screen's buttons and Press and Release
 * click them; each test then checks the swapped textures, the clips played, and the level loaded
 * or URL opened as read back from Application. Several screens slide to a height of 0.5 in about
 * 0.6 s before they answer clicks.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	static Main Menu() { return Activate(Fill(Script<Main>("Menu", typeof(AudioSource)))); }

	[Fact]
	public void ButtonsAppearInTurnAndPlayLoadsLevels()
	{
		Main m = Menu();
		// Play appears between 1.9 s and 2.2 s while still sliding; credits follow by 3.2 s and
		// the social buttons by 4.2 s, with play settled at 0.1.
		Host.Run(1.9f);
		Assert.False(m.play.gameObject.active);
		Host.Run(0.3f);
		Assert.True(m.play.gameObject.active);
		Assert.NotEqual(0.1f, m.play.transform.position.y);
		Assert.False(m.credits.gameObject.active);
		Host.Run(1);
		Assert.True(m.credits.gameObject.active);
		Assert.False(m.twitter.gameObject.active);
		Host.Run(1);
		Assert.True(m.twitter.gameObject.active && m.facebook.gameObject.active);
		Assert.Equal(0.1f, m.play.transform.position.y, 4);
		Assert.True(m.audio.isPlaying);
		// A press swaps in the pressed texture and plays SelectClick; Levels is loaded only on
		// release.
		Press(m.play);
		Assert.Same(m.splay, m.play.texture);
		Assert.Equal("SelectClick", m.audio.played[0].name);
		Release(m.play);
		Assert.Equal("Levels", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsOpenOnceAndSocialButtonsAnswerOnlyOnceShown()
	{
		Main m = Menu();
		Host.Run(1);
		// Twitter pressed before it is shown opens nothing.
		Press(m.twitter);
		Assert.Null(Application.openedURL);
		Host.Run(4);
		Press(m.credits);
		// A second press on credits makes no second Credits screen.
		Press(m.credits);
		Assert.Same(m.scredits, m.credits.texture);
		Assert.Equal(1, Count("Credits(Clone)"));
		Press(m.twitter);
		Assert.Contains("twitter", Application.openedURL);
		Press(m.facebook);
		Assert.Contains("facebook", Application.openedURL);
	}

	[Fact]
	public void SettingsBannerEscapeAndScreenSize()
	{
		Screen.width = 800;
		PlayerPrefs.SetInt("Music", 1);
		GlobalVars.sound = false;
		Main m = Menu();
		// An 800-pixel width sets masterTextureLimit to 2; at 1600 pixels antiAliasing is 2
		// instead.
		Assert.Equal(2, QualitySettings.masterTextureLimit);
		Host.Run(2.5f);
		// Music key 1 keeps the menu music off, and with sound off the click is silent.
		Assert.False(m.audio.isPlaying);
		Press(m.play);
		Assert.Empty(m.audio.played);
		// Releasing away from the button restores its texture and loads nothing.
		Host.Release(0, 0);
		Assert.Equal("play", m.play.texture.name);
		Assert.Null(Application.loadedLevelName);
		// While a banner is loaded, presses on play are ignored.
		BannerSysVars.loadedBanner = true;
		Press(m.play);
		Assert.Equal("play", m.play.texture.name);
		Input.keyDown = KeyCode.Escape;
		Host.Frame();
		Assert.True(Application.quit);
		Screen.width = 1600;
		Menu();
		Assert.Equal(2, QualitySettings.antiAliasing);
	}
}

public class BannerTests : SceneTest
{
	/// <summary>
	/// Builds a banner prefab, lets a loader clone it within one frame, and returns the clone.
	/// </summary>
	static BannerManager Banner()
	{
		BannerManager prefab = Fill(Script<BannerManager>("Banner", typeof(GUITexture)));
		BannerLoader loader = Script<BannerLoader>("Loader");
		loader.banner = Host.Prefab(prefab.gameObject);
		Activate(loader);
		Host.Frame();
		return GameObject.Find("Banner(Clone)").GetComponent<BannerManager>();
	}

	[Fact]
	public void MadeOnceKeptShownAndLinkOpens()
	{
		BannerManager b = Banner();
		Application.LoadLevel("Levels");
		// A loader run after a level load makes no second banner, and download stays hidden.
		Activate(Script<BannerLoader>("Loader")).banner = b.gameObject;
		Host.Frame();
		Assert.Equal(1, Count("Banner"));
		Assert.False(b.download.gameObject.active);
		Texture2D art = new Texture2D();
		// SetTexture marks the banner loaded and shows the art; the banner reaches height 0.5 by
		// 1.1 s.
		b.SendMessage("SetTexture", art);
		Assert.True(BannerSysVars.loadedBanner);
		Assert.Same(art, b.guiTexture.texture);
		Host.Run(1.1f);
		Assert.Equal(0.5f, b.transform.position.y, 3);
		b.SendMessage("SetURL", "http://example.org/game");
		// Download opens the SetURL address, destroys the banner and clears loadedBanner.
		Press(b.download);
		Assert.Equal("http://example.org/game", Application.openedURL);
		Assert.True(b == null);
		Assert.False(BannerSysVars.loadedBanner);
	}

	[Fact]
	public void CloseAndDestroyClearTheBlock()
	{
		BannerManager b = Banner();
		b.SetTexture(new Texture2D());
		b.SetFURL("http://example.org/free");
		b.SetIURL("http://example.org/info");
		// Free and info show once their URLs are set; close opens nothing and clears the flag.
		Assert.True(b.free.gameObject.active && b.info.gameObject.active);
		Press(b.close);
		Assert.True(b == null);
		Assert.Null(Application.openedURL);
		Assert.False(BannerSysVars.loadedBanner);
		// Resetting initBanner lets a new loader make another banner; destroying that one directly
		// also clears the flag.
		BannerSysVars.initBanner = false;
		b = Banner();
		b.SetTexture(new Texture2D());
		Object.Destroy(b.gameObject);
		Host.Frame();
		Assert.False(BannerSysVars.loadedBanner);
	}
}

public class TipsTests : SceneTest
{
	static Tips Intro()
	{
		Tips t = Fill(Script<Tips>("Tips", typeof(AudioSource)));
		t.transform.position = new Vector3(0, -1, 0);
		return Activate(t);
	}

	[Fact]
	public void SlidesInWithTheLevelArtAndStarts()
	{
		// Level 2 picks the art named for it, and the screen slides from -1 to 0.5 by 0.6 s.
		GlobalVars.level = 2;
		Tips t = Intro();
		Host.Run(0.6f);
		Assert.Equal("MLevel2", t.levels.texture.name);
		Assert.Equal("level2Props", t.levelProps.texture.name);
		Assert.Equal(0.5f, t.transform.position.y, 3);
		t.SetMode(1);
		Press(t.start);
		Assert.Same(t.sstart, t.start.texture);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void LockedModesHideStartAndUnlockedOnesShowIt()
	{
		Tips t = Intro();
		Host.Run(0.6f);
		// Mode 2 starts locked: unlock1 shows and start does nothing; mode 3 shows unlock2 and
		// hides start.
		t.SetMode(2);
		Assert.True(t.unlock1.gameObject.active);
		Assert.Equal("level1-1Props", t.levelProps.texture.name);
		Press(t.start);
		Assert.Null(Application.loadedLevelName);
		t.SetMode(3);
		Assert.True(t.unlock2.gameObject.active && !t.unlock1.gameObject.active && !t.start.gameObject.active);
		// 3 stars under Level1 unlock mode 2; mode 3 also needs Level1-2, after which start shows,
		// GlobalVars.mode is 3 and start loads Loading.
		PlayerPrefs.SetInt("Level1", 3);
		t.SetMode(3);
		t.SetMode(2);
		Assert.True(t.start.gameObject.active && !t.unlock1.gameObject.active && !t.unlock2.gameObject.active);
		PlayerPrefs.SetInt("Level1-2", 1);
		t.SetMode(3);
		Assert.True(t.start.gameObject.active && !t.unlock2.gameObject.active);
		Assert.Equal(3, GlobalVars.mode);
		Press(t.start);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void XCloses()
	{
		Tips t = Intro();
		Host.Frame();
		Press(t.x);
		Assert.True(t == null);
	}
}

public class EnciclopediaTests : SceneTest
{
	[Fact]
	public void EntriesShowTheirDescriptions()
	{
		Enciclopedia e = Activate(Fill(Script<Enciclopedia>("Enciclopedia", typeof(AudioSource))));
		Host.Run(0.6f);
		Assert.Equal(0.5f, e.transform.position.y, 3);
		// Pressing an entry shows its pressed texture and its description with one click;
		// releasing it restores the texture.
		Press(e.hole);
		Assert.Same(e.shole, e.hole.texture);
		Assert.Equal("holesDesc", e.desc.texture.name);
		Assert.Single(e.audio.played);
		Release(e.hole);
		Assert.Equal("hole", e.hole.texture.name);
		Press(e.car);
		Assert.Equal("magicCarDesc", e.desc.texture.name);
		// Releasing a different entry leaves the car pressed.
		Release(e.arbalet);
		Assert.Same(e.scar, e.car.texture);
		Press(e.x);
		Assert.True(e == null);
	}
}

public class PausaTests : SceneTest
{
	static Pausa Pause()
	{
		// A MainCamera-tagged camera with audio lets music toggling reach Camera.main; the screen
		// is parented to the game object.
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		Pausa p = Fill(Script<Pausa>("Pausa", typeof(AudioSource)));
		p.transform.parent = Turrets(0).transform;
		Activate(p);
		Host.Run(0.6f);
		return p;
	}

	[Fact]
	public void StopsTimeAndResumes()
	{
		Pausa p = Pause();
		// The open pause screen stops time; resume restarts it and the screen is gone between 0.1
		// s and 0.25 s.
		Assert.Equal(0.5f, p.transform.position.y, 3);
		Assert.Equal(0, Time.timeScale);
		Press(p.resume);
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.1f);
		Assert.True(p != null);
		Host.Run(0.15f);
		Assert.True(p == null);
	}

	[Fact]
	public void RestartAndMenuLoadWithTimeRunning()
	{
		Application.LoadLevel("Level1");
		Pausa p = Pause();
		// Restart reloads the current level and menu loads Levels, both with time running again.
		Press(p.restart);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(p == null);
		Press(Pause().menu);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Levels", Application.loadedLevelName);
	}

	[Fact]
	public void MusicAndSoundToggle()
	{
		Pausa p = Pause();
		// Music key 1 means off and stops the camera's audio; the sound toggle flips
		// GlobalVars.sound and its texture.
		Press(p.music);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Same(p.music_off, p.music.texture);
		Assert.False(Camera.main.audio.isPlaying);
		Press(p.music);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(Camera.main.audio.isPlaying);
		Press(p.sound);
		Assert.False(GlobalVars.sound);
		Assert.Same(p.sound_off, p.sound.texture);
		Press(p.sound);
		Assert.True(GlobalVars.sound);
		Assert.Equal("sound", p.sound.texture.name);
	}
}

public class DefeatTests : SceneTest
{
	static Defeat Show()
	{
		Defeat d = Fill(Script<Defeat>("Defeat", typeof(AudioSource)));
		d.tips = new Texture[] { new Texture2D(), new Texture2D() };
		Activate(d);
		Host.Run(0.6f);
		return d;
	}

	[Fact]
	public void ShowsATipStopsTimeAndRestartsOrLeaves()
	{
		Application.LoadLevel("Level3");
		Defeat d = Show();
		// The tip is one of the given textures; restart reloads Level3 and menu loads Levels, each
		// restoring time.
		Assert.Contains(d.tip.texture, d.tips);
		Assert.Equal(0.5f, d.transform.position.y, 3);
		Assert.Equal(0, Time.timeScale);
		Press(d.restart);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.True(d == null);
		d = Show();
		Press(d.menu);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Levels", Application.loadedLevelName);
	}
}

public class RateitTests : SceneTest
{
	[Fact]
	public void RateOpensTheStoreAndCancelCloses()
	{
		Rateit r = Activate(Fill(Script<Rateit>("Rate")));
		Host.Run(0.6f);
		Assert.Equal(0.5f, r.transform.position.y, 3);
		Press(r.rate);
		Assert.StartsWith("market://", Application.openedURL);
		Assert.True(r == null);
		r = Activate(Fill(Script<Rateit>("Rate")));
		Press(r.cancel);
		Assert.True(r == null);
	}

	[Fact]
	public void WithoutCancelOtherClicksAreIgnored()
	{
		Rateit r = Fill(Script<Rateit>("Rate"));
		// Without a cancel button, a press elsewhere leaves the screen open.
		r.cancel = null;
		Activate(r);
		Host.Press(900, 700);
		Assert.True(r != null);
	}
}

public class TurretMenuTests : SceneTest
{
	static TurretMenu Menu(GameObject picked) { return Opened<TurretMenu>(picked); }

	[Fact]
	public void LightsWhatCashAffordsAndBuilds()
	{
		Turrets(100);
		TurretMenu m = Menu(Base("Base"));
		// With 100 cash the arbalet, laser and hammer are lit but catapult and magic are not; the
		// arbalet costs 50.
		Assert.Same(m.blue, m.arbalet.texture);
		Assert.Same(m.red, m.laser.texture);
		Assert.Same(m.green, m.hammer.texture);
		Assert.NotSame(m.yellow, m.catapult.texture);
		Assert.NotSame(m.morado, m.magic.texture);
		Press(m.arbalet);
		Assert.Equal(50, game.cash);
		Assert.NotNull(GameObject.Find("Arbalet"));
		Assert.True(m == null);
	}

	[Fact]
	public void ModeThreeLocksTheWeaponAndMBaseTakesOnlyMagic()
	{
		GlobalVars.mode = 3;
		Turrets(300);
		GameObject b = Base("Base");
		// In mode 3 the first weapon chosen, laser, is kept as weapon 2; afterwards only laser is
		// lit, and pressing arbalet closes the menu with cash at 220 of 300.
		Press(Menu(b).laser);
		Assert.Equal(2, GlobalVars.weapon);
		TurretMenu m = Menu(b);
		Assert.Same(m.red, m.laser.texture);
		Assert.NotSame(m.blue, m.arbalet.texture);
		Assert.NotSame(m.yellow, m.catapult.texture);
		Press(m.arbalet);
		Assert.Equal(220, game.cash);
		Assert.True(m == null);
		// An MBase lights only magic, which builds a MagicHouse and leaves the weapon unchanged.
		m = Menu(Base("MBase"));
		Assert.Same(m.morado, m.magic.texture);
		Assert.NotSame(m.red, m.laser.texture);
		Press(m.magic);
		Assert.NotNull(GameObject.Find("MagicHouse"));
		Assert.Equal(2, GlobalVars.weapon);
	}
}

// The host's part for the game's first scene, the main menu: it builds what the scene file holds on
// the engine stand-in (stubs/), runs the frames as Unity would and clicks play.
using System;
using UnityEngine;

class Program
{
	static GUITexture Button(string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		GUITexture button = go.AddComponent<GUITexture>();
		button.texture = new Texture2D();
		button.pixelInset = new Rect(-64, -24, 128, 48);
		return button;
	}

	static void Main()
	{
		Screen.width = 960;
		Screen.height = 640;
		GameObject menu = new GameObject("Menu");
		menu.active = false;
		menu.AddComponent<AudioSource>();
		global::Main script = menu.AddComponent<global::Main>();
		script.play = Button("play", 0.5f, 0.5f);
		script.credits = Button("credits", 0.5f, 0.3f);
		script.twitter = Button("twitter", 0.1f, 0.1f);
		script.facebook = Button("facebook", 0.9f, 0.1f);
		script.splay = new Texture2D();
		script.scredits = new Texture2D();
		menu.active = true;

		GUITexture[] buttons = { script.play, script.credits, script.twitter, script.facebook };
		bool[] shown = new bool[buttons.Length];
		while (Time.time < 5)
		{
			Host.Frame();
			for (int i = 0; i < buttons.Length; i++)
				if (!shown[i] && buttons[i].gameObject.active)
				{
					shown[i] = true;
					Console.WriteLine(Time.time.ToString("0.00") + " s: " + buttons[i].name + " appears");
				}
		}

		Console.WriteLine("Pressing and releasing play");
		Host.Press(480, 320);
		Host.Release(480, 320);
		Console.WriteLine("Level now: " + Application.loadedLevelName);
	}
}

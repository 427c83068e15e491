// Stand-in for Unity's assets and built-in components: they keep what the scripts set on them,
// so that a host can read it; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Font : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		// The clips that PlayOneShot played, in order.
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
		internal override void Cloned() { played = new List<AudioClip>(); }
	}

	// A clip plays for one second of game time.
	public class Animation : Behaviour
	{
		public string clip;
		Dictionary<string, double> playing = new Dictionary<string, double>();

		public void Play() { if (clip != null) Play(clip); }
		public void Play(string name) { playing.Clear(); playing[name] = Host.time + 1; }
		public void CrossFade(string name) { Play(name); }
		public bool IsPlaying(string name) { return playing.ContainsKey(name) && Host.time < playing[name]; }
		public void Stop() { playing.Clear(); }
		public void Rewind() { foreach (string name in new List<string>(playing.Keys)) playing[name] = Host.time + 1; }
		internal override void Cloned() { playing = new Dictionary<string, double>(); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material() { }
		public Material(Material source) { color = source.color; properties = new Dictionary<string, object>(source.properties); }

		public void SetColor(string property, Color c) { properties[property] = c; }
		public void SetTexture(string property, Texture t) { properties[property] = t; }
		public void SetTextureOffset(string property, Vector2 offset) { properties[property + "Offset"] = offset; }
		public object Get(string property) { object v; properties.TryGetValue(property, out v); return v; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override void Cloned() { material = new Material(material); }
	}

	public class ParticleRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		// The camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
				return cameras.Length == 0 ? null : cameras[0].camera;
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	// Met by rays as a sphere of this radius; triggers are the host's calls.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		// The position as a fraction of the screen, plus the inset in pixels.
		public bool HitTest(Vector3 screenPosition)
		{
			float left = transform.position.x * Screen.width + pixelInset.x;
			float bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Font font;
	}
}

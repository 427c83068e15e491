/*
 * Plays a rising fade and then destroys the object. It tips the object to 270 degrees on x and
 * shifts it -0.05 on x. For two seconds it then lifts it 0.01 and lowers the first child
 * renderer's alpha by 0.01 each frame.
 */
using System;

public class RaiseSpirit : UnityEngine.MonoBehaviour    
{
	public virtual   void Start() {
		StartCoroutine("Raise");
	}
	
	public virtual  System.Collections.IEnumerator Raise() {
		float st = UnityEngine.Time.time;
		UnityEngine.Renderer render = this.GetComponentInChildren(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer;
		UnityEngine.Quaternion rotation = this.transform.rotation;
		UnityEngine.Vector3 euler = rotation.eulerAngles;
		euler.x = 270;
		rotation.eulerAngles = euler;
		this.transform.rotation = rotation;
		UnityEngine.Vector3 position = this.transform.position;
		position.x -= 0.05f;
		this.transform.position = position;
		while ((UnityEngine.Time.time - st) < 2)
		{
			position = this.transform.position;
			position.y += 0.01f;
			this.transform.position = position;
			// The steps are per frame, so at 60 fps alpha falls about 1.2 over two seconds.
			UnityEngine.Color color = render.material.color;
			color.a -= 0.01f;
			render.material.color = color;
			yield return null;
		}
		
		UnityEngine.Object.Destroy(this.gameObject);
	}
}

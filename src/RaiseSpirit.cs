using System;

/// <summary>
/// Rising fade: tilts the object to 270 degrees on x, shifts it 0.05 left, then rises and fades for
/// 2 s before removal.
/// </summary>
public class RaiseSpirit : UnityEngine.MonoBehaviour    
{
	public virtual   void Start() {
		StartCoroutine("Raise");
	}
	
	public virtual  System.Collections.IEnumerator Raise() {
		float st = UnityEngine.Time.time;
		UnityEngine.Renderer render = this.GetComponentInChildren(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer;
		int enumx = 270;
		UnityEngine.Quaternion enumRota = this.transform.rotation;
		UnityEngine.Vector3 enumEuler = enumRota.eulerAngles;
		float enumEulerx = enumx;
		enumEuler.x = enumEulerx;
		enumRota.eulerAngles = enumEuler;
		this.transform.rotation = enumRota;
		float enumPos = this.transform.position.x - 0.05f;
		UnityEngine.Vector3 enumPos_ctor_1 = this.transform.position;
		float enumPos_ctor_1x = enumPos;
		enumPos_ctor_1.x = enumPos_ctor_1x;
		this.transform.position = enumPos_ctor_1;
		// Steps are per frame, not per second, so travel and fade depend on frame rate.
		while ((UnityEngine.Time.time - st) < 2)
		{
			float enumPos_1 = this.transform.position.y + 0.01f;
			UnityEngine.Vector3 enumPos_ctor_2 = this.transform.position;
			float enumPos_ctor_2y = enumPos_1;
			enumPos_ctor_2.y = enumPos_ctor_2y;
			this.transform.position = enumPos_ctor_2;
			float enumCol = render.material.color.a - 0.01f;
			UnityEngine.Color enumCol_ctor_1 = render.material.color;
			float enumCol_ctor_1a = enumCol;
			enumCol_ctor_1.a = enumCol_ctor_1a;
			render.material.color = enumCol_ctor_1;
			yield return null;
		}
		
		UnityEngine.Object.Destroy(this.gameObject);
	}
}

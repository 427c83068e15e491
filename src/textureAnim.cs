using UnityEngine;

public class TextureAnim : MonoBehaviour {
	public float iSpeed;
	Material mMaterial;
	float mTime=0;
	public int dir;
	// Use this for initialization
	public void Start () {
		mMaterial = renderer.material;
		mTime =0;
		if(audio!=null && GlobalVars.sound)
			audio.Play();
	}
	
	// Update is called once per frame
	public void Update () {
		// The offset only ever accumulates; dir sets the scroll direction, and with iSpeed 0.5 and
		// dir 1 the offset falls by 0.5 each second.
		mTime-=(Time.deltaTime *iSpeed*dir);
		
		// change the texture
		mMaterial.SetTextureOffset("_MainTex", new Vector2(0.0f, mTime));
		// Keeps the looping sound in step with the global sound setting every frame.
		if(!GlobalVars.sound && audio!=null && audio.isPlaying)
			audio.Stop();
		else if(GlobalVars.sound && audio!=null && !audio.isPlaying)
			audio.Play();
	}
}

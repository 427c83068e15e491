/// <summary>
/// Spins the object about one local axis, the first of x, y and z whose flag is set, at speed
/// degrees per second. With move set, y becomes -1 - 0.25·sin(time·speed·0.1), so at the default
/// speed of 50 it bobs between -1.25 and -0.75.
/// </summary>
public class RotateObj : UnityEngine.MonoBehaviour    
{
	public bool xRotation;
	public bool yRotation;
	public bool zRotation;
	
	public float speed;
	public bool move;
	
	UnityEngine.Transform myTransform;
	
	public   RotateObj() {
		speed = 50;
	}
	
	public virtual   void Awake() {
		myTransform = transform;
	}
	
	public virtual   void Update() {
		if (xRotation) myTransform.Rotate(UnityEngine.Vector3.right * UnityEngine.Time.deltaTime * speed); else if (yRotation) myTransform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * speed); else if (zRotation) myTransform.Rotate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
		if (move)
		{
			float y = (UnityEngine.Mathf.Sin(UnityEngine.Time.time * speed * 0.1f) * -0.25f) - 1;
			UnityEngine.Vector3 position = myTransform.position;
			position.y = y;
			myTransform.position = position;
		}
	}
}

/// <summary>
/// Turns the object toward target in each LateUpdate. With smooth on, it slerps by
/// deltaTime·damping per frame; at the default of 6 and 60 fps that is a tenth of the gap.
/// Otherwise it snaps with LookAt. Start freezes the rotation of any Rigidbody.
/// </summary>
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : UnityEngine.MonoBehaviour    
{
	public UnityEngine.Transform target;
	
	public float damping;
	
	public bool smooth;
	
	public   SmoothLookAt() {
		damping = 6;
		smooth = true;
	}
	
	public virtual   void LateUpdate() {
		if (target)
		{
			if (smooth)
			{
				UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, rotation, UnityEngine.Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(target);
			}
		}
	}
	
	public virtual   void Start() {
		if (GetComponent<UnityEngine.Rigidbody>()) GetComponent<UnityEngine.Rigidbody>().freezeRotation = true;
	}
}

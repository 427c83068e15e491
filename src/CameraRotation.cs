/*
 * Turns the camera around its vertical axis from the Horizontal input axis and from single-finger
 * swipes, only while GlobalVars.canRotate is set and isOver is not. Every frame, regardless of
 * that gate, it checks the yaw to show a hint in mode 1 for five seconds: GatesHelp on Level1 past
 * 20 degrees, DynamiteHelp on Level4 within one degree of 150. Both hints set the same gatesShowed
 * flag, so once either fires, neither appears again while the flag stays set.
 */
using UnityEngine;

[System.Serializable]
public class CameraRotation : MonoBehaviour 
{
	private float speed;
    private Touch[] touch; 
    Vector2 pos;
	
	public void Awake () {
		useGUILayout = false;	}
	
	public void Start () {
		// Touch step in degrees per accepted move, seeded from the first frame's deltaTime; at 60
		// fps this is about 0.83.
		speed = Time.deltaTime * 50;
	}
	
	public void Update () {
        if (GlobalVars.canRotate && !GlobalVars.isOver)
        {
            PlayerTouchControl();

            float y=transform.rotation.eulerAngles.y + Input.GetAxis("Horizontal");
            Quaternion q=transform.rotation;
            Vector3 euler=q.eulerAngles;
            euler.y=y;
            q.eulerAngles=euler;
            transform.rotation = q;
		}

        if (game.levelName == "Level1" && !GlobalVars.gatesShowed && GlobalVars.mode == 1)
        {
            // eulerAngles.y lies in 0 to 360, so turning left to 350 passes this test as well as
            // turning right past 20.
            if (transform.rotation.eulerAngles.y > 20)
            {//показ подсказки
                GlobalVars.gatesShowed = true;
                Object instance = Instantiate(Resources.Load("GatesHelp"), new Vector3(-0.85f, 1.95f, -0.7f), Quaternion.identity);
                Destroy(instance, 5.0f);
            }
        }
        else if (game.levelName == "Level4" && !GlobalVars.gatesShowed && GlobalVars.mode == 1)       
            if (Mathf.Abs(transform.rotation.eulerAngles.y - 150) <= 1)
            {//показ подсказки
                GlobalVars.gatesShowed = true;
                Object instance = Instantiate(Resources.Load("DynamiteHelp"), new Vector3(-1.0f, 0.4f, 2.0f), Quaternion.identity);
                Destroy(instance, 5.0f);
            }
	}

    public void PlayerTouchControl()//управление камерой касанием для мобильных устройств
    {
        touch = Input.touches;
        // Only a single touch steers; with two or more fingers, or none, nothing here changes.
        if (touch.Length == 1)
            if (touch[0].phase == TouchPhase.Began)
                pos = touch[0].position;
            else if (touch[0].phase == TouchPhase.Moved)
            {
                // A move counts only after the finger travels more than 5 pixels horizontally from
                // the last accepted point, which then becomes the new reference.
                if (Mathf.Abs(touch[0].position.x - pos.x) > 5.0f)
                {
                    pos = touch[0].position;   
                   
                    speed += 1.0f;
                    // Each accepted move adds one degree, capped at deltaTime * 120: at 60 fps the
                    // first applied step is 1.83, then it holds at 2 until the touch ends.
                    speed = Mathf.Min(speed, Time.deltaTime * 120.0f);
                    if (touch[0].deltaPosition.x > 0)
                    {
                        float y = transform.rotation.eulerAngles.y + speed;
                        Quaternion q = transform.rotation;
                        Vector3 euler = q.eulerAngles;
                        euler.y = y;
                        q.eulerAngles = euler;
                        transform.rotation = q;
                    }
                    else
                    {
                        float y = transform.rotation.eulerAngles.y - speed;
                        Quaternion q = transform.rotation;
                        Vector3 euler = q.eulerAngles;
                        euler.y = y;
                        q.eulerAngles = euler;
                        transform.rotation = q;
                    }
                }
            }
            else if (touch[0].phase == TouchPhase.Ended)
                speed = Time.deltaTime * 50;
    }
}

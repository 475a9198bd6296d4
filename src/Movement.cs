/*
 * Moves this object or a first-person camera from an on-screen VariableJoystick each physics step,
 * with changest toggling which of the two cameras is active. When onest is false the object itself
 * slides along its local axes; when true the joystick turns and drives onecarmera instead.
 */
using UnityEngine;


public class Movement : MonoBehaviour
{

	public float forwardSpeed; //前进速度
	public float backwardSpeed; //后退速度
	public float rotateSpeed; //转向速度
	public float JumpHeight; //跳跃高度

	private Vector3 velocity;
	public bool onest;

	public GameObject onecarmera;
	public GameObject godcarmera;

	public VariableJoystick variableJoystick;

	private float lastPosX;
	private float lastPosY;
	public Transform CameraX;
	public Transform CameraY;
	private float RotaSpeed;

	public float Speed = 100f;

	void Awake() {
		// Requires a scene object named Variable Joystick carrying a VariableJoystick, which
		// FixedUpdate reads every step.
		variableJoystick=GameObject.Find("Variable Joystick").GetComponent<VariableJoystick>();
	}
    public void changest()
    {
      if(onest){
        onest=false;
		onecarmera.SetActive(false);
		godcarmera.SetActive(true);
		// On leaving first-person mode the first-person camera is moved to this object, so it
		// resumes from here.
		onecarmera.transform.position=transform.position;
	  }else{
        onest=true;
		onecarmera.SetActive(true);
		godcarmera.SetActive(false);
	  }
    }

	void FixedUpdate()
	{
		if (!onest)
		{
			float h = variableJoystick.Horizontal;
			float v = variableJoystick.Vertical;
			velocity = new Vector3(h, 0, v);
			velocity = transform.TransformDirection(velocity);
			// Forward speed applies only when vertical input exceeds 0.1; with h=1 and v=0 the
			// object moves sideways at backwardSpeed.
			if (v > 0.1)
			{
				velocity *= forwardSpeed;//如果是前进使用前进的速度
			}
			else
			{
				velocity *= backwardSpeed;
			}
			transform.localPosition += velocity * Time.fixedDeltaTime;
			return;
		}
		else
		{
			float h =  variableJoystick.Horizontal;
			float v =  variableJoystick.Vertical;

			//速度更新
			velocity = new Vector3(h, 0, v);
			velocity = transform.TransformDirection(velocity);
			if (v > 0.1)
			{
				velocity *= forwardSpeed;//如果是前进使用前进的速度
			}
			else
			{
				velocity *= backwardSpeed;
			}

			RotaSpeed = Speed * Time.deltaTime;

			if (velocity != Vector3.zero)
			{
				//移动画面
				if (h > 0.1)
				{
					// Yaw is about 100 degrees per second at full deflection, signed by h.
					onecarmera.transform.Rotate(Vector3.up, Time.deltaTime * h * 100);
				}
				else if (h < 0.1)
				{
					onecarmera.transform.Rotate(Vector3.up, Time.deltaTime * h * 100);
				}
				if (v > 0.1)
				{
					// Moves one unit per second along the camera's own forward axis.
					onecarmera.transform.Translate(Vector3.forward * Time.deltaTime * 1);
				}
				else if (v < -0.1)
				{
					onecarmera.transform.Translate(-Vector3.forward * Time.deltaTime * 1);
				}
			}
		}
	}
	private float  range = 2f;  
}

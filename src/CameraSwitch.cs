/*
 * Turns the camera rigs while the left mouse button is held: CameraX yaws around its up axis and
 * CameraY pitches around its right axis. Each frame, the mouse position is compared with the last
 * position that caused a turn, using a dead zone of range pixels. If a joystick exists, mouse
 * turning runs only while its horizontal axis is exactly zero.
 */
using UnityEngine;
public class CameraSwitch : MonoBehaviour
{
    public float Speed = 100f;
    /// <summary>
    /// Dead zone in screen pixels. A move of 2 pixels or less since the last turn does nothing.
    /// </summary>
    private float range = 2f;//灵敏度
    /// <summary>
    /// These start at zero and only update when a turn happens. The first press after moving the
    /// mouse elsewhere therefore turns once toward the jump, then re-anchors.
    /// </summary>
    private float lastPosX;//记录上一次鼠标位置
    private float lastPosY;
    public Transform CameraX, CameraY;
    private float RotaSpeed;
    public VariableJoystick variableJoystick;
    private void Awake()
    {
        // If no such object exists, the field keeps whatever the Inspector assigned.
        if (GameObject.Find("Variable Joystick"))
            variableJoystick = GameObject.Find("Variable Joystick").GetComponent<VariableJoystick>();
    }
    void Update()
    {
        // Each turn is a fixed step, however far the mouse moved. For example, Speed 100 at 60 fps
        // gives about 1.67 degrees per qualifying frame.
        RotaSpeed = Speed * Time.deltaTime;
        if (variableJoystick)
        {
            //如果摇杆不动鼠标轴向算出旋转
            //攝相机上下/水平轉動
            if (variableJoystick.Horizontal == 0 && Input.GetMouseButton(0))
            {
                // The x and y axes are tested independently, so one frame can turn the camera once
                // on each axis.
                if (Input.mousePosition.x > lastPosX + range)
                {
                    CameraX.Rotate(Vector3.up, RotaSpeed);
                    lastPosX = Input.mousePosition.x;
                }
                else if (Input.mousePosition.x < lastPosX - range)
                {
                    CameraX.Rotate(Vector3.up, -RotaSpeed);
                    lastPosX = Input.mousePosition.x;
                }
                if (Input.mousePosition.y > lastPosY + range)
                {
                    // Upward mouse movement gives a negative pitch, the opposite sign to the yaw
                    // for rightward movement.
                    CameraY.Rotate(Vector3.right, -RotaSpeed);
                    lastPosY = Input.mousePosition.y;
                }
                else if (Input.mousePosition.y < lastPosY - range)
                {
                    CameraY.Rotate(Vector3.right, RotaSpeed);
                    lastPosY = Input.mousePosition.y;
                }
            }
        }
        else
        {
            //摄相机上下/水平轉動
            if (Input.GetMouseButton(0))
            {
                if (Input.mousePosition.x > lastPosX + range)
                {
                    CameraX.Rotate(Vector3.up, RotaSpeed);
                    lastPosX = Input.mousePosition.x;
                }
                else if (Input.mousePosition.x < lastPosX - range)
                {
                    CameraX.Rotate(Vector3.up, -RotaSpeed);
                    lastPosX = Input.mousePosition.x;
                }
                if (Input.mousePosition.y > lastPosY + range)
                {
                    CameraY.Rotate(Vector3.right, -RotaSpeed);
                    lastPosY = Input.mousePosition.y;
                }
                else if (Input.mousePosition.y < lastPosY - range)
                {
                    CameraY.Rotate(Vector3.right, RotaSpeed);
                    lastPosY = Input.mousePosition.y;
                }
            }
        }
    }
}

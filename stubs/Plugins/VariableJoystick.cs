/*
 * Stand-in for the store asset VariableJoystick (Joystick Pack): an on-screen stick. With no touch
 * screen, its axes report what the host's `stick H V` command set (UnityEngine.Host.Stick).
 */
using UnityEngine;

public class VariableJoystick : MonoBehaviour
{
    public float Horizontal { get { return Host.Stick.x; } }
    public float Vertical { get { return Host.Stick.y; } }
}

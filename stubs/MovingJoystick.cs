// Stand-in for EasyTouch's MovingJoystick, not EasyTouch itself: what a joystick message carries.
using UnityEngine;

public class MovingJoystick
{
    public Vector2 joystickAxis;
}

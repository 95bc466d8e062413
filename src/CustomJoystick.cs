/*
 * Joystick whose knob snaps to the touch's direction from the control's center.
 */
using UnityEngine;


[
	RequireComponent(typeof(GUITexture))
]
public class CustomJoystick : SuperJoystick
{
    protected override void OnJoystick(ref Vector2 touchPos)
    {
        touchPos = touchPos - guiCenter;
        // input is unit length, or zero for a touch exactly at the center.
        touchPos = touchPos.normalized;
        input = touchPos;
        // Integer division: at a height of 1080 the knob sits 135 pixels out, however far the
        // touch is.
        touchPos = touchPos * (Screen.height / 8);
        touchPos += guiCenter;
        gui.pixelInset = new Rect(touchPos.x - guiTouchOffset.x, touchPos.y - guiTouchOffset.y, gui.pixelInset.width, gui.pixelInset.height);
    }
    protected override void OnUp()
    {
        base.OnUp();
        input = Vector2.zero;
    }
}

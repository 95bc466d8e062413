/*
 * Vertical lever that maps a touch's height above the control center to input.x between 0 and 1,
 * moving the knob only vertically.
 */
using UnityEngine;


[
	RequireComponent(typeof(GUITexture))
]
public class CustomLever : SuperJoystick
{
    public float maxLeverValue = 0.5f;

    protected override void OnUp()
    {
        base.OnUp();
        // Only x is reset; y keeps its value.
        input.x = 0;
    }

    protected override void OnJoystick(ref Vector2 touchPos)
    {
        // Example: with maxLeverValue 0.5 and a height of 1080, maxSize is 540; a touch at y 400
        // with guiCenter.y 100 gives input.x of 300/440, about 0.68.
        int maxSize = (int)(Screen.height * maxLeverValue);
        touchPos.y = Mathf.Clamp(touchPos.y, guiCenter.y, maxSize);
        // Divided by the range above guiCenter, so the top yields 1.
        input.x = (touchPos.y - guiCenter.y) / (maxSize - guiCenter.y);
        gui.pixelInset = new Rect( gui.pixelInset.xMin, touchPos.y - guiTouchOffset.y,
                                gui.pixelInset.width, gui.pixelInset.height);
    }
}

/*
 * Joystick spanning the whole screen: the first contact sets an origin, and input is the drag
 * offset from it, capped at maxRadius and scaled to maxSpeed.
 */
using UnityEngine;


public class FullScreenJoystick : SuperJoystick
{
    public float maxRadius;

    Vector2 firstPoint;

	void Start () 
    {
        firstPoint = Vector2.zero;
        // Start runs after the base Awake, so this replaces the texture-based rect and any point
        // on screen counts as a tap.
        defaultRect = new Rect(0, 0, Screen.width, Screen.height);
	}
    void OnDisable()
    {
        input = Vector2.zero;
    }
    protected override void OnDown(ref Vector2 touchPos, ref Touch touch)
    {
        base.OnDown(ref touchPos, ref touch);
        firstPoint.x = touchPos.x;
        firstPoint.y = touchPos.y;
    }
    protected override void OnJoystick(ref Vector2 touchPos)
    {
        input.x = touchPos.x - firstPoint.x;
        input.y = touchPos.y - firstPoint.y;
        if (input.magnitude > maxRadius)
        {
            input.Normalize();
            input *= maxRadius;
        }
        // Example: with maxRadius 100 and maxSpeed 5, a drag of (300, 0) is capped to (100, 0) and
        // then scaled to (5, 0). maxRadius must be positive.
        input *= maxSpeed / maxRadius;
    }
    protected override void OnUp()
    {
        base.OnUp();
        firstPoint = Vector2.zero;
        input = Vector2.zero;
    }
}

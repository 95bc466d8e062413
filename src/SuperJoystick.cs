/*
 * Base for on-screen controls drawn with a GUITexture. Awake turns the texture's placement into a
 * screen-pixel rect and center. Update finds the first contact that hits that rect or already owns
 * the control. OnDown claims that contact's finger id, OnJoystick from the subclass turns its
 * position into input, and OnUp resets the texture and ownership when no contact qualifies.
 */
using UnityEngine;

public abstract class SuperJoystick : CustomInput
{

    public bool useMouse = false;
    public bool fadeGUI;
    /// <summary>
    /// Overwritten every frame with the contact count.
    /// </summary>
    public int tapCount = -1;

    protected int fingerId = -1;
    protected GUITexture gui;
    protected Rect defaultRect;
    protected Vector2 guiTouchOffset;
    protected Vector2 guiCenter;
    protected bool isTappedOnTheJoystick = false;

    int lastTouchCount;
    /// <summary>
    /// Empty Touch used in mouse mode, so its fingerId is 0; the field is static, shared by all
    /// instances and recreated in each Awake.
    /// </summary>
    static Touch baseTouch;
    Vector2 vecBuffer;

    private void Awake()
    {
        baseTouch = new Touch();
        gui = GetComponent<GUITexture>();
        // An early return leaves defaultRect and guiCenter at zero.
        if(gui == null || gui.texture == null)
        {
            Debug.LogWarning("Joystick object requires a valid texture!");
            return;
        }
        defaultRect = gui.pixelInset;
        // The transform's x and y are read as screen fractions: x = 0.5 on a 1920-wide screen
        // shifts the rect by 960 pixels.
        defaultRect.x += transform.position.x * Screen.width;
        defaultRect.y += transform.position.y * Screen.height;

        // Zeroing x and y keeps that offset from being applied to the texture a second time.
        transform.position = new Vector3(0, 0, transform.position.z);

        guiTouchOffset.x = defaultRect.width * 0.5f;
        guiTouchOffset.y = defaultRect.height * 0.5f;

        // Example: a 100x100 rect at (50, 50) gives a touch offset of (50, 50) and a center of
        // (100, 100).
        guiCenter.x = defaultRect.x + guiTouchOffset.x;
        guiCenter.y = defaultRect.y + guiTouchOffset.y;
    }

	void Update ()
    {
        int touchCount = GetTouchCount();
        tapCount = touchCount;
		for(int i = 0; i < touchCount; i++)
		{
            
            Touch touch = useMouse ? baseTouch : Input.GetTouch(i);
            if(useMouse)
            {
                vecBuffer.x = Input.mousePosition.x;
                vecBuffer.y = Input.mousePosition.y;
            }
            Vector2 touchPos = useMouse ? vecBuffer : touch.position;

			if(isTapped(touch, ref touchPos))
			{
                // Only the first qualifying frame calls OnDown; later frames go straight to
                // OnJoystick.
                if (fingerId == -1)
					OnDown(ref touchPos, ref touch);
				
				OnJoystick(ref touchPos);
				// Returns after the first qualifying contact, so OnUp runs only when no contact
				// drives the control.
				return;
			}
		}
		OnUp();
	}

    protected int GetTouchCount()
    {
        if (useMouse)
        {
            return Input.GetMouseButton(0)? 1 : 0;
        }
        else
        {
            return Input.touchCount;
        }
    }

    protected virtual bool isTapped(Touch touch, ref Vector2 touchPos)
    {
        // The owning finger keeps control even outside the rect, while other contacts must start
        // inside it. In mouse mode OnDown sets fingerId to 0, which matches the empty Touch, so a
        // held mouse keeps control anywhere.
        return (isTappedOnTheJoystick && touch.fingerId == fingerId) || defaultRect.Contains(touchPos);
    }

    protected virtual void OnDown(ref Vector2 touchPos, ref Touch touch)
    {
        fingerId = touch.fingerId;
        isTappedOnTheJoystick = true;
    }

    protected abstract void OnJoystick(ref Vector2 touchPos);

    protected virtual void OnUp()
    {
        if(gui != null)
        {
            gui.pixelInset = defaultRect;
            if(fadeGUI)
                gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f);
        }
        fingerId = -1;
        isTappedOnTheJoystick = false;
    }
}

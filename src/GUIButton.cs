/*
 * Tracks press state for a screen button whose area comes from guiItem.GetPixelInset. It calls
 * OnButtonDown on the first frame a contact is inside, OnButton on later frames and OnButtonUp
 * when the press ends. One contact at a time owns the button through fingerId, where -1 means
 * none. Update also sets guiItem's look and keeps an attached GUIText centered on the texture.
 */
using UnityEngine;

public abstract class GUIButton : MonoBehaviour
{
    public bool useMouse = false;
    public bool isPressed { get; private set; }
    public GUIItem guiItem;
    private int fingerId;
    private GUIText guiButtonText;
    protected abstract void OnButtonDown();
    protected abstract void OnButton();
    protected abstract void OnButtonUp();

    protected virtual void Start()
    {
        // -1 marks no owner; the field's default of 0 would be a real finger id.
        fingerId = -1;
        if (guiItem == null)
            guiItem = GetComponent<GUIItem>();

        guiButtonText = gameObject.GetComponent<GUIText>();
    }
    void Update()
    {
        
        // In mouse mode there is one contact, and only while the left button is down.
        int touchCount = useMouse ? Input.GetMouseButton(0)? 1 : 0 : Input.touchCount;
        bool isPressedSomething = false;
        for (int i = 0; i < touchCount; i++)
        {
            // The mouse uses -1, the same value as no owner, so in mouse mode fingerId ==
            // currentFingerID whenever the button is free.
            int currentFingerID  = useMouse ? -1 : Input.GetTouch(i).fingerId;
            Vector2 touchPos = useMouse ? new Vector2(Input.mousePosition.x, Input.mousePosition.y)
                : Input.GetTouch(i).position;

            // guiItem must be assigned or found in Start, or this dereferences null.
            bool pixelInsetContain = guiItem.GetPixelInset().Contains(touchPos);
            // A contact inside the area takes the button if it is free or already owns it; a
            // second finger inside while another owns the button changes nothing.
            if ((pixelInsetContain && fingerId == -1)||
                (pixelInsetContain && fingerId == currentFingerID))
            {
                isPressedSomething = true;
                if (!isPressed)
                    this.OnButtonDown();
                else
                    this.OnButton();

                isPressed = true;
                fingerId = currentFingerID;
                
                guiItem.SetPressed();

            }
            else if(fingerId == currentFingerID)
            {
                if (isPressed && pixelInsetContain)
                    this.OnButtonUp();
                // When the owning contact slides off the area, the press clears without
                // OnButtonUp, because isPressed is false by the time of the check below.
                isPressed = false;
                fingerId = -1;
                guiItem.SetNormal();
            }
        }
        // No contact inside this frame: a press still set, such as a finger lifted while inside,
        // ends here with OnButtonUp on the frame after the lift.
        if (!isPressedSomething)
        {
            if (isPressed)
                this.OnButtonUp();
            isPressed = false;
            fingerId = -1;
            guiItem.SetNormal();
        }
        if (guiButtonText != null)
        {
            // Centers the label on the texture every frame so it follows the texture when it
            // moves; guiItem's object needs a GUITexture.
            guiButtonText.pixelOffset = new Vector2(
                                            guiItem.GetComponent<GUITexture>().pixelInset.x +
                                            guiItem.GetComponent<GUITexture>().pixelInset.width / 2,
                                            guiItem.GetComponent<GUITexture>().pixelInset.y +
                                            guiItem.GetComponent<GUITexture>().pixelInset.height / 2);

        }
    }

}

/*
 * Menu entry that tints its material with clickColor while a contact rests on it and runs RunLogic
 * when the contact is released. MoveOn records the contact's finger id. Update restores the
 * default color once neither the mouse button nor that finger is down.
 */
using UnityEngine;

public abstract class GUI3DMenuItem : GUI3DClickedItem
{
    public Color clickColor;
    
    private Color defaultColor;
    /// <summary>
    /// Starts at 0, which is also the id of the empty Touch that Clicker3D passes for the mouse.
    /// </summary>
    private int fingerId;
    public void Start()
    {
        // Captured once in Start; SetDefault restores this color.
        defaultColor = GetComponent<Renderer>().material.color;

    }
    public override void MoveOn(Touch touch, Vector3 point)
    {
        fingerId = touch.fingerId;
        SetClicked();
    }
    public override void Click(Touch touch, Vector3 point)
    {
        RunLogic();
    }
    public abstract void RunLogic();

    public void Update()
    {
        // While the mouse button is held, any tinted item stays tinted.
        if (Input.GetMouseButton(0)) 
            return;

        int touchCount = Input.touchCount;
        for (int i = 0; i < touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if(touch.fingerId == fingerId)
            {
                return;
            }
        }

        SetDefault();
    }
    private void SetDefault()
    {
        GetComponent<Renderer>().material.color = defaultColor;
    }
    private void SetClicked()
    {
        GetComponent<Renderer>().material.color = clickColor;
    }

}

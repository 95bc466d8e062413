/*
 * Base for a button's visual. Start calls InitComponent before SetNormal, so subclasses set up
 * their component before the first state is applied.
 */
using UnityEngine;

public abstract class GUIItem : GUIItemCoords
{
    public bool invisibleNullTextures = false;

    protected abstract void InitComponent();
    public abstract Rect GetPixelInset();

    public abstract void SetNormal();
    public abstract void SetFocused();
    public abstract void SetPressed();

    void Start()
    {
        InitComponent();
        SetNormal();
    }
}

/*
 * Turns the inspector rect into a pixel rect on screen, or inside a parent GUIItemCoords, then
 * keeps it positioned every frame. Awake converts once, and converts the parent first. It reads
 * the values as dpi units, as height-relative full-screen units, or as fractions of the outside
 * size, and mirrors from the right or bottom edge when revertX or revertY is set. It stores the
 * offset from the parent in baseRect. Update rebuilds rect from the parent's current position,
 * that offset, and the transform position scaled by dpi.
 */
using UnityEngine;

public class GUIItemCoords : MonoBehaviour {
    public static float DEFAULT_DPI = 300f;

    public Rect rect;

    public bool revertY;
    public bool revertX;
    public bool dpiCoords;
    public bool fullScreen;
    public bool horizontalCenter;
    public GUIItemCoords parent;
    protected static float dpi = 0;
    private Rect baseRect;
    private bool converted;

    protected virtual void Awake() {
        // A child's Awake may already have run this one, so rect is converted only once.
        if(converted) {
            return;
        }
        converted = true;

        if(parent != null) {
            // The parent converts first, so the GetOutside methods read its pixel rect rather than
            // its inspector values.
            parent.Awake();
        }
        // dpi is static, so the first Awake to run sets it for every instance; a Screen.dpi of 0
        // falls back to DEFAULT_DPI.
        if(dpi == 0) {
            dpi = (Screen.dpi == 0) ? DEFAULT_DPI : Screen.dpi;
        }

        if(fullScreen) {
            // Sizes become height-relative. A 200x100 rect becomes height 1 and width 2.
            float k = rect.width/rect.height;
            rect.height = 1;
            rect.width = k;
        }

        if(dpiCoords) {
            // With dpi 300, rect (0.1, 0.2, 0.5, 0.25), no parent and no reverting, the result is
            // (30, 60, 150, 75).
            baseRect = new Rect(GetOutsideX() + (revertX ? GetOutsideWidth() - rect.xMin * dpi - rect.width * dpi : rect.xMin * dpi), GetOutsideY() + (revertY ? GetOutsideHeight() - rect.yMin * dpi - rect.height * dpi : rect.yMin * dpi), rect.width * dpi, rect.height * dpi);

        } else if(fullScreen) {
            baseRect = new Rect(GetOutsideX() + (revertX ? GetOutsideWidth() - rect.xMin * GetOutsideWidth() - rect.width * GetOutsideHeight() : rect.xMin), GetOutsideY() + (revertY ? GetOutsideHeight() - rect.yMin * GetOutsideHeight() - rect.height * GetOutsideHeight() : rect.yMin), rect.width * GetOutsideHeight(), rect.height * GetOutsideHeight());
        } else {
            baseRect = new Rect(GetOutsideX() + (revertX ? GetOutsideWidth() - rect.xMin * GetOutsideWidth() - rect.width * GetOutsideWidth() : rect.xMin * GetOutsideWidth()), GetOutsideY() + (revertY ? GetOutsideHeight() - rect.yMin * GetOutsideHeight() - rect.height * GetOutsideHeight() : rect.yMin * GetOutsideHeight()), rect.width * GetOutsideWidth(), rect.height * GetOutsideHeight());
        }

        if(horizontalCenter) {
            baseRect.x = GetOutsideX() + GetOutsideWidth()/2 - baseRect.width/2;
        }

        rect = new Rect(baseRect);
        // baseRect keeps the place inside the parent, whose position Update adds every frame.
        baseRect.x -= GetOutsideX();
        baseRect.y -= GetOutsideY();
    }

    protected virtual void Update() {
        rect.x = GetOutsideX() + baseRect.x + transform.position.x * dpi;
        rect.y = GetOutsideY() + baseRect.y + transform.position.y * dpi;

        rect.width = baseRect.width;
        rect.height = baseRect.height;
    }

    private float GetOutsideX() {
        return (parent == null) ? 0 : parent.rect.x;
    }

    private float GetOutsideY() {
        return (parent == null) ? 0 : parent.rect.y;
    }

    private float GetOutsideWidth() {
        return (parent == null) ? Screen.width : parent.rect.width;
    }

    private float GetOutsideHeight() {
        return (parent == null) ? Screen.height : parent.rect.height;
    }
}

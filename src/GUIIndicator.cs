/*
 * A bar indicator built on GUIItemTexture. Awake fits a border texture around the bar's rect, and
 * each Update runs the base Update first and then overwrites the bar width as
 * currentValue/maxValue of the width saved at the end of Awake.
 */
using UnityEngine;

public class GUIIndicator : GUIItemTexture {

    public float maxValue;
    public float currentValue;
    public Texture2D background;
    public GUITexture indicatorBorder;
    public Color32 backgroundColor;

    private Rect defaultRect;
    private Rect backgroundRect;
    private Rect dynamicRect; 
    
	protected override void Awake() {
        base.Awake();

        const float WIDTH_BORDER = 28;
        const float HEIGHT_BORDER = 12;

        const float X_BORDER = 4;
        const float Y_BORDER = 6;

        // The border reaches 4 px past the left and 24 px past the right, and 6 px past the top
        // and bottom. For example, rect (100, 50, 200, 20) gives (96, 44, 228, 32).
        Rect borderRect = new Rect(rect.xMin - X_BORDER, rect.yMin - Y_BORDER, rect.width + WIDTH_BORDER, rect.height + HEIGHT_BORDER);

        backgroundRect = rect;
        if(revertY) {
            backgroundRect.y = Screen.height - backgroundRect.y - backgroundRect.height;
        }
        if(revertX) {
            backgroundRect.x = Screen.width - backgroundRect.x - borderRect.width;
        }
        if (GetComponent<GUITexture>() == null) {
            Debug.LogError(gameObject.name + ", guiTexture = null!");
        } else {
            GetComponent<GUITexture>().pixelInset = rect;
        }
        indicatorBorder.pixelInset = borderRect;

        defaultRect = new Rect(rect);
    }

    protected override void Update() {
        base.Update();
        if (GetComponent<GUITexture>() != null) {
            // For example, currentValue 30 of maxValue 120 draws a quarter of defaultRect.width.
            rect.width = currentValue / maxValue * defaultRect.width;
            GetComponent<GUITexture>().pixelInset = rect;
        } else {
            Debug.LogError(gameObject.name + ", guiTexture = null!");
        }
    }
}

/*
 * A GUIItem drawn with a GUITexture. InitComponent adds the component if it is absent and sets its
 * pixelInset to rect, and the Set methods swap among three textures.
 */
using UnityEngine;

public class GUIItemTexture : GUIItem {

    public Texture normalTexture;
    public Texture focusedTexture;
    public Texture pressedTexture;

    protected override void InitComponent() {
        if(GetComponent<GUITexture>() == null) {
            gameObject.AddComponent<GUITexture>();
        }
        GetComponent<GUITexture>().pixelInset = rect;
    }

    public override Rect GetPixelInset() {
        return GetComponent<GUITexture>().pixelInset;
    }

    public override void SetNormal() {
        // A null texture is applied only when invisibleNullTextures is set; otherwise the current
        // texture stays, so an unassigned state keeps the previous look.
        if(!invisibleNullTextures && normalTexture == null) {
            return;
        }
        GetComponent<GUITexture>().texture = normalTexture;
    }

    public override void SetFocused() {
        if(!invisibleNullTextures && focusedTexture == null) {
            return;
        }
        GetComponent<GUITexture>().texture = focusedTexture;
    }

    public override void SetPressed() {
        if(!invisibleNullTextures && pressedTexture == null) {
            return;
        }
        GetComponent<GUITexture>().texture = pressedTexture;
    }
}

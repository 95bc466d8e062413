/*
 * A GUIItem that shows its states with a SpriteRenderer. InitComponent finds or adds the renderer,
 * and the Set methods swap among three sprites.
 */
using UnityEngine;

public class GUIItemSprite : GUIItem {

    public Vector2 spritePivot;
    public Sprite normalSprite;
    public Sprite focusedSprite;
    public Sprite pressedSprite;

    private SpriteRenderer spriteRenderer;

    protected override void InitComponent() {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        if(spriteRenderer == null) {
            gameObject.AddComponent<SpriteRenderer>();
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
    }

    public override Rect GetPixelInset() {
        // The rect starts at the transform position minus spritePivot and takes the whole
        // texture's size. For example, (100, 50) with pivot (10, 5) and a 64x32 texture gives (90,
        // 45, 64, 32).
        return new Rect(transform.position.x - spritePivot.x, transform.position.y - spritePivot.y, spriteRenderer.sprite.texture.width, spriteRenderer.sprite.texture.height);
    }

    public override void SetNormal() {
        spriteRenderer.sprite = normalSprite;
    }

    public override void SetFocused() {
        spriteRenderer.sprite = focusedSprite;
    }

    public override void SetPressed() {
        spriteRenderer.sprite = pressedSprite;
    }
}

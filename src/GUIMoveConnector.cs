/*
 * Builds the movement vector each frame, either from the arrow and WASD keys or from four
 * GUIButton states. It then normalizes the vector if asked and scales it by sensetive.
 */
using UnityEngine;

public class GUIMoveConnector : CustomInput {
    public GUIButton up;
    public GUIButton left;
    public GUIButton right;
    public GUIButton down;
    public bool useKeyboard;
    public bool normalize;
    void Update()
    {
        if (useKeyboard)
        {
            float xMove = 0;
            float yMove = 0;
            // Up counts 2 and down counts 1, so forward is weighted double; the arrow and WASD
            // keys add up, so holding Up and W gives y = 4.
            yMove += Input.GetKey(KeyCode.UpArrow) ? 2 : 0;
            yMove -= Input.GetKey(KeyCode.DownArrow) ? 1 : 0;
            xMove += Input.GetKey(KeyCode.RightArrow) ? 1 : 0;
            xMove -= Input.GetKey(KeyCode.LeftArrow) ? 1 : 0;
            yMove += Input.GetKey(KeyCode.W) ? 2 : 0;
            yMove -= Input.GetKey(KeyCode.S) ? 1 : 0;
            xMove += Input.GetKey(KeyCode.D) ? 1 : 0;
            xMove -= Input.GetKey(KeyCode.A) ? 1 : 0;
            input.y = yMove;
            input.x = xMove;
        }
        else
        {
            // Up wins over down, and left over right, when both are pressed.
            input.y = up.isPressed ? 2 : down.isPressed ? -1 : 0;
            input.x = left.isPressed ? -1 : right.isPressed ? 1 : 0;
        }
        
        
        // Normalizing drops the weighting from the length: (1, 2) becomes about (0.447, 0.894),
        // and zero stays zero.
        if (normalize)
            input.Normalize();
        
        input.x *= sensetive;
        input.y *= sensetive;
    }
}

/*
 * Button that reloads the current level by name when a press ends.
 */
using UnityEngine;

public class GUIDiedRestartButton : GUIButton {

    protected override void OnButtonDown()
    {
        
    }
    protected override void OnButton()
    {
    }
    protected override void OnButtonUp()
    {
        Loading.LoadLevel(Application.loadedLevelName);
    }
}

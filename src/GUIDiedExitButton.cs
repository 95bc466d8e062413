/*
 * Button that loads the main menu level when a press ends.
 */
using UnityEngine;

public class GUIDiedExitButton : GUIButton {

    protected override void OnButtonDown()
    {
        
    }
    protected override void OnButton()
    {
    }
    protected override void OnButtonUp()
    {
        Loading.LoadLevel(LevelName.MAIN_MENU);
    }
}

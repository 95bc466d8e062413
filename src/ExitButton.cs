/*
 * A GUI button that loads the main menu level when released; pressing and holding it do nothing.
 */
using UnityEngine;

public class ExitButton : GUIButton {
    public Pause pause;

    protected override void OnButtonDown() {
    }

    protected override void OnButton() {
    }

    protected override void OnButtonUp() {
        Loading.LoadLevel(LevelName.MAIN_MENU);
    }
}

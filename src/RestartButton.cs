/*
 * A GUI button that reloads the current level through Loading when released.
 */
using UnityEngine;

public class RestartButton : GUIButton {
    public Pause pause;

    protected override void OnButtonDown() {
    }

    protected override void OnButton() {
    }

    protected override void OnButtonUp() {
        Loading.LoadLevel(Application.loadedLevelName);
    }
}

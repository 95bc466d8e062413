/*
 * On release, clears the linked Pause's flag and hides its menu; Pause.Update restores the time
 * scale on its next frame.
 */
using UnityEngine;

public class ResumeButton : GUIButton {
    public Pause pause;

    protected override void OnButtonDown() {
    }

    protected override void OnButton() {
    }

    protected override void OnButtonUp() {
       pause.isPause = false;
       pause.OnStateChanged(false);
    }
}

/*
 * Each frame, Escape or Menu toggles pause and holding Home forces it on. Time.timeScale becomes 0
 * or the static timeScale, and a change swaps the pause objects and slides this panel.
 */
using UnityEngine;
using System.Collections;

public class Pause : GameObjectActivator {

    public bool isPause;
    public iTween.EaseType easyType;

    private Hashtable animationOpen;

    public static float timeScale = 1;

	void Start () {
        animationOpen = iTween.Hash("y", 0f, "time", 1, "easetype", easyType, "ignoretimescale", true);
	}

    public void Update() {
        bool wasPaused = isPause;
        // XOR flips isPause on a press and keeps it otherwise.
        isPause ^= Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu);
        
        isPause = Input.GetKey(KeyCode.Home) ? true : isPause;
        Time.timeScale = isPause ? 0 : timeScale;
        if(wasPaused != isPause) {
            OnStateChanged(isPause);
        }
    }

    public override void OnStateChanged(bool isActive) {
        base.OnStateChanged(isActive);
        if(isActive) {
            iTween.MoveTo(gameObject, animationOpen);
        } else {
            iTween.Stop(gameObject);
            // Moves the panel up one unit so the next open slides it back down to y 0.
            transform.Translate(0, 1, 0);
        }
    }	
}

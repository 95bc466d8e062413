/*
 * Slides the menu to y 0 each time it is enabled after Start, ignoring time scale; Start moves it
 * up one unit and builds the tween.
 */
using UnityEngine;
using System.Collections;

public class WinMenu : MonoBehaviour {
    public iTween.EaseType easyType;
    private Hashtable animationOpen;
    private bool wasStarted;

    private void Awake() {
        wasStarted = false;
    }

    private void Start() {
        wasStarted = true;
        animationOpen = iTween.Hash("y", 0f, "time", 1, "easetype", easyType, "ignoretimescale", true);
        transform.Translate(0, 1, 0);
    }

    private void OnEnable() {
        // The first OnEnable comes before Start, when animationOpen is not built yet.
        if (wasStarted) {
            iTween.MoveTo(gameObject, animationOpen);            
        }
    }
}

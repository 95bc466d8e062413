/*
 * Fades a GUITexture in when its object is enabled and hides it at once when disabled; the fade
 * ignores time scale.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(GUITexture)) ]
public class MenuTransparent : MonoBehaviour {
    private Hashtable animationShowTransparent;
    private bool wasCreated;

    /*
     * INITIALIZATION
     */

    void Awake() {
        wasCreated = false;
        // Captures the inspector alpha as the fade target before zeroing it, so the order of these
        // two lines matters.
        animationShowTransparent = iTween.Hash("a", GetComponent<GUITexture>().color.a, "time", 0.3f, "ignoretimescale", true);
        GetComponent<GUITexture>().color = new Color(1,1,1,0);
    }

    void Start() {
        wasCreated = true;
    }

    /*
     * EVENTS
     */

    void OnEnable() {
        OnChanged(true);
    }

    void OnDisable() {
        OnChanged(false);
    }

    void OnChanged(bool isActive) {
        // OnEnable runs between Awake and Start, so the first enable is skipped and the texture
        // stays transparent.
        if(!wasCreated) {
            return;
        }
        if(isActive) {
            iTween.ColorTo(gameObject, animationShowTransparent);
        } else {
            iTween.Stop(gameObject);
            GetComponent<GUITexture>().color = new Color(1, 1, 1, 0);
        }
    }
}

/*
 * Toggles two groups at once: the activate list follows isActive and the deactivate list gets its
 * opposite, with null entries skipped.
 */
using UnityEngine;

public class GameObjectActivator : MonoBehaviour {
    public GameObject[] deactivateInPauseObjects;
    public GameObject[] activateInPauseObjects;

    public virtual void OnStateChanged(bool isActive) {
        foreach(GameObject i in activateInPauseObjects) {
            if(i != null) i.SetActive(isActive);
        }
        foreach(GameObject i in deactivateInPauseObjects) {
            if(i != null) i.SetActive(!isActive);
        }
    }
}

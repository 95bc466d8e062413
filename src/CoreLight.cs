/*
 * At start, moves the object along the path named CoreLight at constant speed, taking 10 seconds
 * per loop and repeating forever.
 */
using UnityEngine;

public class CoreLight : MonoBehaviour {
    private void Start() {
        Vector3[] path = iTweenPath.GetPath("CoreLight");
        iTween.MoveTo(gameObject, iTween.Hash("position", path[0], "path", path, "time", 10, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
    }
}

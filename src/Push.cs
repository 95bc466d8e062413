/*
 * A 3D menu item whose RunLogic springs its scale up to five times over half a second, then
 * springs it back to one through the OnComplete callback.
 */
using UnityEngine;

public class Push : GUI3DMenuItem {
	
    public override void RunLogic () {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 5, "time", 0.5f, "easetype", iTween.EaseType.spring, "looptype", iTween.LoopType.none, "oncompletetarget", gameObject, "oncomplete", "OnComplete"));
    }

    private void OnComplete() {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.spring, "looptype", iTween.LoopType.none));
    }
}

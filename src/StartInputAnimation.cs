/*
 * On Start, freezes the target's Rigidbody and has iTween drive it once, linearly, for
 * animationTime seconds; iTween then calls OnComplete on this GameObject.
 */
using UnityEngine;

/// <summary>
/// Moves an object along a named path, then hands it back to physics.
/// </summary>
public class StartInputAnimation : MonoBehaviour
{
    public GameObject             animationObject;
    public string                 iTweenAnimationName;
    public float                  animationTime;
    
    void Start ()
    {                
        // Kinematic and gravity-free so physics does not fight the tween's position updates.
        animationObject.GetComponent
            <Rigidbody>().isKinematic = true;
        animationObject.GetComponent
            <Rigidbody>().useGravity = false;
        iTween.MoveTo(
            animationObject, 
            iTween.Hash(
                "path", iTweenPath.GetPath(iTweenAnimationName),
                "time", animationTime,
                "oncomplete", "OnComplete",
                "oncompletetarget", gameObject,
                "easetype", iTween.EaseType.linear,
                "looptype", iTween.LoopType.none
            )
        );
    }
    
    void OnComplete ()
    {
        animationObject.GetComponent
            <Rigidbody>().isKinematic = false;
        animationObject.GetComponent
            <Rigidbody>().useGravity = true;
    }
}

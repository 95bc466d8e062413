/*
 * On any 3D or 2D collision, tints the material toward color over time seconds and then fades back
 * to its starting color, using two iTween color tweens built once in Start.
 */
using UnityEngine;
using System.Collections;

public class AnimationCollide : MonoBehaviour {
	public float time;
	public Color color;
	public iTween.EaseType easyType;
	private Color defaultColor;
	private Hashtable animationITween;
	private Hashtable animationITweenBack;
	
	void Start () {
		defaultColor = GetComponent<Renderer> ().material.color;
		animationITween = iTween.Hash ("time", time, "color", color, "easetype", easyType);
		// The return tween waits time seconds, so with time 0.5 the tint runs from 0 to 0.5 s and
		// the fade back from 0.5 to 1.0 s.
		animationITweenBack = iTween.Hash ("delay", time, "time", time, "color", defaultColor, "easetype", easyType);
	}
	
	void OnCollisionEnter (Collision collision) {
		iTween.ColorTo (gameObject, animationITween);
		iTween.ColorTo (gameObject, animationITweenBack);
	}
	void OnCollisionEnter2D (Collision2D collision) {
		iTween.ColorTo (gameObject, animationITween);
		iTween.ColorTo (gameObject, animationITweenBack);
	}
}

/*
 * Scales the object to the screen's size in world units by dividing pixels by the ParallaxCamera
 * heightScale, or by 1 when there is none.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour {

	
	void Start () {
		float scale = 1f;
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		if(mainCamera != null){
			ParallaxCamera parallax = mainCamera.GetComponent<ParallaxCamera>();
			if(parallax != null){
				scale = parallax.heightScale;
			}
		}
		transform.localScale = new Vector3(Screen.width / scale, Screen.height / scale, 1);
	}
}

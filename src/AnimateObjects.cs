using UnityEngine;

/// <summary>
/// Plays the Animation of each listed object.
/// </summary>
public class AnimateObjects : MonoBehaviour {

	public GameObject[] objects;

	public void Animate() {
		foreach (GameObject animated in objects) {
			animated.GetComponent<Animation> ().Play ();
		}
	}
}

// Stand-in for the Facebook SDK's component factory: only what the game's scripts call.
using UnityEngine;

public class FBComponentFactory {
	static GameObject facebookGameObject;

	// Finds or adds a T on the one shared SDK object.
	public static T GetComponent<T>() where T : MonoBehaviour {
		if (facebookGameObject == null) {
			facebookGameObject = new GameObject("UnityFacebookSDKPlugin");
		}
		T component = facebookGameObject.GetComponent<T>();
		return component != null ? component : facebookGameObject.AddComponent<T>();
	}
}

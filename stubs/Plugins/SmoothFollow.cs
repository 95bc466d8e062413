// Stand-in for the SmoothFollow camera script: only what the game's scripts call.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float damping = 2;

	// Eases toward the point distance behind the target along world z and height above it.
	void LateUpdate() {
		if (target == null) {
			return;
		}
		Vector3 wanted = target.position - Vector3.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
	}
}

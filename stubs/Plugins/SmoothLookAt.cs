// Stand-in for the SmoothLookAt camera script: only what the game's scripts call.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	public Transform target;
	public float damping = 6;
	public bool smooth = true;

	void LateUpdate() {
		if (target == null) {
			return;
		}
		Quaternion wanted = Quaternion.LookRotation(target.position - transform.position);
		transform.rotation = smooth ? Quaternion.Slerp(transform.rotation, wanted, damping * Time.deltaTime) : wanted;
	}
}

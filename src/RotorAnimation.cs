using UnityEngine;

public class RotorAnimation : MonoBehaviour {
	
	public float minSpeed;
	public float minDistance;
	public Rigidbody2D catRigidbody;
	private AnimationState animationState;
	
	void Start () {
		animationState = GetComponent<Animation>()[GetComponent<Animation>().clip.name];
	}
	
	void FixedUpdate () {
		// Squared speed is compared, so minSpeed is a squared threshold. The body must also be
		// within minDistance of something below, found with a 3D or a 2D raycast.
		if(catRigidbody.velocity.sqrMagnitude < minSpeed && (Physics.Raycast( catRigidbody.transform.position, -Vector3.up, minDistance) || IsAboveGround2D()) )
		{
			// Tracking the current state means each transition is queued once, not restarted every
			// step.
			if(GetComponent<Animation>()["slash"] != animationState){
				GetComponent<Animation>().Play("standart_to_slash");
				GetComponent<Animation>().PlayQueued("slash");
				animationState = GetComponent<Animation>()["slash"];
			}
		}
		else {
			if(GetComponent<Animation>()["standart"] != animationState){
				GetComponent<Animation>().Play("slash_to_standart");
				GetComponent<Animation>().PlayQueued("standart");
				animationState = GetComponent<Animation>()["standart"];
			}
		}
	}

	bool IsAboveGround2D () {
		// A 2D ray also meets the colliders it starts in, so the body's own are skipped.
		foreach(RaycastHit2D hit in Physics2D.RaycastAll(catRigidbody.transform.position, -Vector3.up, minDistance)) {
			if(hit.rigidbody != catRigidbody) {
				return true;
			}
		}
		return false;
	}
}

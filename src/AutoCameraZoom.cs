using UnityEngine;

public class AutoCameraZoom : MonoBehaviour {
	
	SmoothFollow follower; //follower to get the target to follow
    public float maxUnzoom = 2; //the highest possible orthographic size while zooming out
    public float zoomSpeed = 2; //how fast it will zoom
    public float maxCameraDistance = 3; //how far from the target the camera can be before zooming out
    float startCameraSize;		//the starting orthographic size

	// Use this for initialization
	void Start() {
		startCameraSize = this.GetComponent<Camera>().orthographicSize; //gets starting orthographic size
		// SmoothFollow must be on this object with a target set before FixedUpdate runs.
		follower = this.gameObject.GetComponent<SmoothFollow>(); //gets the smoothfollow component from the gameobject
	}
	
	void FixedUpdate() {
		Vector2 targetPos = new Vector2(follower.target.transform.position.x, follower.target.transform.position.y); //gets target position on the x and y axis
		Vector2 cameraPos = new Vector2(transform.position.x, transform.position.y); //gets camera position on the x and y axis

		float cameraDist = Vector2.Distance(cameraPos, targetPos); //defines how far away the camera is from the target on the x and y axis

		// The size grows linearly with distance and doubles at maxCameraDistance, e.g. start 1 and
		// distance 3 give 2. The cap can sit below the start size.
		float newSize = startCameraSize + ((cameraDist / maxCameraDistance) * startCameraSize); //defines new size based off of a ratio
		newSize = Mathf.Min(maxUnzoom, newSize); //sets max zoom out limit
		// Each step closes fixedDeltaTime*zoomSpeed of the gap, e.g. 0.02*2 = 4%, so the zoom
		// eases in.
		this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, newSize, Time.fixedDeltaTime * zoomSpeed); //smooth lerp camera zoom
	}

}

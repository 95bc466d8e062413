/*
 * Each physics step the lamp follows a transform in x and y but keeps its own starting depth.
 * SmoothLookAt aims it at a copy of the camera's smart target, pinned to that same depth. Without
 * a smart target the lamp only follows.
 */
using UnityEngine;
[RequireComponent (typeof (SmoothLookAt))]
public class Lamp2D : MonoBehaviour {

	public CameraLookSmartTarget smartCameraTarget;
	public Transform follow;
	private SmoothLookAt lookAt;
	private Transform targetProjection;
	private float defaultZPosition;
	private Vector3 buffer = Vector3.zero;

	void Start () {
		defaultZPosition = transform.position.z;
		lookAt = GetComponent<SmoothLookAt>();
		if(smartCameraTarget != null){
			// The lamp looks at a clone, so moving the clone to the lamp's depth leaves the real
			// camera target where it is.
			targetProjection = Instantiate(smartCameraTarget.GetSmartTargetTransform());
			targetProjection.Translate(0, 0, targetProjection.position.z - defaultZPosition);
			lookAt.target = targetProjection;
		}
	}
	
	void FixedUpdate () {
		buffer.x = follow.position.x;
		buffer.y = follow.position.y;
		buffer.z = defaultZPosition;
		transform.position = buffer;
		
		// Without a camera target the lamp only follows.
		if(smartCameraTarget != null){
			buffer.x = smartCameraTarget.GetSmartTargetTransform().position.x;
			buffer.y = smartCameraTarget.GetSmartTargetTransform().position.y;
			buffer.z = defaultZPosition;
			targetProjection.position = buffer;
		}
	}
}

/*
 * Each late update, eases the follow camera's distance toward a value set by the engine's speed.
 */
using UnityEngine;

public class CameraDistanceBySpeed : MonoBehaviour {

	public Dr01dEngine engine;
	public SmoothFollow follow;
	public float maxDistance;
	public float minDistance;
	public float smoothSpeed = 0.01f;


	void LateUpdate() {
		if(engine != null && follow != null){
			float speedRatio = engine.GetVelocityMagnitude() / engine.direction.maxSpeed;
			// This is a linear map: at half of maxSpeed, with min 5 and max 15, the target is 10.
			float distance = speedRatio * (maxDistance - minDistance) + minDistance;
			follow.distance = Mathf.Lerp(follow.distance, distance, smoothSpeed);
		}
	}
}

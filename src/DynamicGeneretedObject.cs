/*
 * A DynamicObject that gets a random force and torque within the min and max ranges and is reborn
 * at a new spot from its GarbageGenerator. This happens when it drifts more than destroyLength
 * along x from the generator, or timeInDeath seconds after Boom.
 */
using UnityEngine;

public class DynamicGeneretedObject : DynamicObject {
	public GarbageGenerator garbageGenerator; 
	public Vector3 maxTorque = new Vector3(20, 20, 20);
	public Vector3 minTorque = new Vector3(-20, -20, -20);
	public Vector3 minVelocity;
	public Vector3 maxVelocity;
	public float timeInDeath = 0.5f;
	public static float destroyLength = 40;
	protected override void Start () {
		// Replaces the inspector value before base.Start runs, and base.Start calls the overridden
		// Born, so the random forces are applied there as well as just below.
		timeInDeath = 2;
		base.Start ();
		AddRandomForces();
	}
	
	private void AddRandomForces() {
		Vector3 force = new Vector3 (Random.Range (minVelocity.x, maxVelocity.x), Random.Range (minVelocity.y, maxVelocity.y), Random.Range (minVelocity.z, maxVelocity.z));
		Vector3 torque = new Vector3 (Random.Range (minTorque.x, maxTorque.x), Random.Range (minTorque.y, maxTorque.y), Random.Range (minTorque.z, maxTorque.z));
		GetComponent<Rigidbody> ().AddForce (force);
		GetComponent<Rigidbody> ().AddTorque (torque);
	}
	
	private void Update () {
		if(garbageGenerator != null) {
			float dX = Mathf.Abs (garbageGenerator.transform.position.x - transform.position.x);
			if(dX > destroyLength){
				Born ();
			}
		}
		if(!isAlive && boomTime + timeInDeath < Time.time) {
			Born();
		}
	}
	
	public override void Born ()
	{
		base.Born ();
		garbageGenerator.setParams (gameObject);
		AddRandomForces();
	}
}

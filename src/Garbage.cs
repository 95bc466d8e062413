/*
 * DynamicObject switches an object between live and dead. Boom hides its renderers, disables
 * colliders and gravity, stops a 3D body and starts its particle emitter, while Born undoes all of
 * this and restores the gravity settings read in Start. Garbage adds a random velocity toward
 * negative x and a recycle loop: Update calls Born once the object is far from its reference
 * object or has been dead for timeInDeath seconds. Born then asks the GarbageGenerator to place it
 * again.
 */
using UnityEngine;

public class DynamicObject : MonoBehaviour {
	public Renderer meshRenderer;
	public SpriteRenderer spriteRenderer;
	public AnimateObjects bornAnimation;
	public AnimateObjects boomAnimation;
	protected float boomTime;
	private float default2DGravity;
	private bool defaultUseGravity;
	protected bool isAlive = true;
	
	/// <summary>
	/// Gravity defaults are read before the first Born, so Born can restore them after Boom has
	/// turned gravity off.
	/// </summary>
	protected virtual void Start () {
		if(GetComponent<Rigidbody2D>()!= null) {
			default2DGravity = GetComponent<Rigidbody2D> ().gravityScale;
		}
		if(GetComponent<Rigidbody>()!= null) {
			defaultUseGravity = GetComponent<Rigidbody> ().useGravity;
		}
		Born ();
	}

	public virtual void Born(){
		isAlive = true;
		if(meshRenderer != null) {
			meshRenderer.enabled = true;
		}
		if(spriteRenderer != null) {
			spriteRenderer.enabled = true;
		}
		if(GetComponent<Collider>() != null) {
			GetComponent<Collider> ().enabled = true;
		}
		if(GetComponent<Rigidbody>() != null) {
			GetComponent<Rigidbody> ().useGravity = defaultUseGravity;
		}
		if(GetComponent<Collider2D>() != null) {
			GetComponent<Collider2D> ().enabled = true;
		}
		if(GetComponent<Rigidbody2D>() != null) {
			GetComponent<Rigidbody2D> ().gravityScale = default2DGravity;
		}
		if(GetComponent<ParticleEmitter>() != null) {
			GetComponent<ParticleEmitter> ().emit = false;	
		}
		if(bornAnimation != null) {
			bornAnimation.Animate ();
		}
	}

	/// <summary>
	/// Does nothing while already dead, so boomTime keeps the time of the first hit until Born
	/// runs.
	/// </summary>
	public void Boom () {
		if(isAlive){
			boomTime = Time.time;
			isAlive = false;
			if(GetComponent<Rigidbody>() != null) {
				GetComponent<Rigidbody> ().velocity = Vector3.zero;
			}
			if(GetComponent<ParticleEmitter>() != null) {
				GetComponent<ParticleEmitter> ().emit = true;	
			}
			if(meshRenderer != null) {
				meshRenderer.enabled = false;
			}
			if(spriteRenderer != null) {
				spriteRenderer.enabled = false;
			}
			if(GetComponent<Collider>() != null) {
				GetComponent<Collider> ().enabled = false;
			}
			if(GetComponent<Rigidbody>() != null) {
				GetComponent<Rigidbody> ().useGravity = false;
			}
			if(GetComponent<Collider2D>() != null) {
				GetComponent<Collider2D> ().enabled = false;
			}
			if(GetComponent<Rigidbody2D>() != null) {
				GetComponent<Rigidbody2D> ().gravityScale = 0;
			}
			if(boomAnimation != null) {
				boomAnimation.Animate ();
			}
		}
	}
}

public class Garbage : DynamicObject {
	public GameObject player; 
	public GarbageGenerator garbageGenerator; 
	public float power = 2;
	public float maxSpeed = 5;
	public float minSpeed = 1;
	public float timeInDeath = 0.5f;
	public static float destroyLength = 40;


	protected override void Start () {
		base.Start ();
		AddRandomForces();
	}

	private void AddRandomForces() {
		// x lies in [-maxSpeed, -minSpeed], so with the defaults 5 and 1 the object moves toward
		// negative x at 1 to 5 units a second; y lies in [-5, 5] and z is 0. Velocity is set
		// rather than added, so any earlier motion is replaced.
		Vector3 force = new Vector3 (Random.Range (-maxSpeed, -minSpeed), Random.Range (-5f, 5f));
		if(GetComponent<Rigidbody>() != null) {
			Vector3 torque = new Vector3 (Random.Range (-20f, 20f), Random.Range (-20f, 20f), Random.Range (-20f, 20f));
			GetComponent<Rigidbody> ().velocity = force;
			GetComponent<Rigidbody> ().AddTorque (torque);
		}
		if(GetComponent<Rigidbody2D>() != null) {
			GetComponent<Rigidbody2D> ().velocity = force;
			GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-20f, 20f));
		}
	}

	private void Update () {
		if(player != null) {
			float dX = Mathf.Abs (player.transform.position.x - transform.position.x);
			// Example: the reference is at x 0 and the object at x -41, so dX is 41, which is
			// above 40, and the object is recycled.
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
		if(garbageGenerator != null) {
			garbageGenerator.setParams (gameObject);
		}
		AddRandomForces();
	}
}

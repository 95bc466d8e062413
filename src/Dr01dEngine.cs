/*
 * Each frame, input from a CustomInput is copied into a thrust vector, which FixedUpdate applies
 * to a Rigidbody or a Rigidbody2D depending on use2D. Thrust is zeroed when Dr01dHeal reports
 * death or Dr01dFuel is empty. Fuel burns in proportion to the thrust's squared length, and the
 * engine particles loop only while thrust is nonzero. Speed above direction.maxSpeed is
 * hard-clamped in 3D and braked by an opposing force in 2D. Dr01dHeal calls Stop and SetLock to
 * freeze the droid on death and to release it on respawn.
 */
using UnityEngine;

public class Dr01dEngine : MonoBehaviour
{
    /// <summary>
    /// This is 75 degrees expressed in radians.
    /// </summary>
    static float MAX_ANGLE = 75f / 180f * Mathf.PI;
    private Vector3 force;
    public bool use2D = false;
    public float angle;
    public float rotateSpeed;
	
    public ParticleSystem engineParticleSystem;
    public float dragPower = 500;
    public CustomInput direction;
	
    public GameObject kinematic;
    private Dr01dHeal droidHeal;
    private Dr01dFuel droidFuel;
	
    private bool moveRight = false;
    private bool isLocked = false;

    void Start()
    {
        force = new Vector3();
        droidFuel = GetComponent<Dr01dFuel>();
        droidHeal = GetComponent<Dr01dHeal>();
    }

    void Update()
    {
        if (isLocked)
        {
            return;
        }
        force.x = direction.input.x;
        force.y = direction.input.y;
        if(force.x != 0)
        {
            // Only nonzero horizontal input changes the facing, so releasing the input keeps the
            // last direction.
            this.moveRight = force.x > 0;
        }

    }

    void FixedUpdate()
    {
        if (droidHeal != null && !droidHeal.IsAlive())
        {
            // This clears thrust for this step only, because Update refills it from input unless
            // SetLock(true) was called.
            force = Vector3.zero;
        }
        if (engineParticleSystem != null)
        {
            if (force.x != 0 || force.y != 0)
            {
                engineParticleSystem.Play();
                engineParticleSystem.loop = true;
            }
            else
            {
                engineParticleSystem.loop = false;
            }
        }
        if (droidFuel != null) {
            // The clamp happens before burning, so an empty tank burns nothing and the volume
            // settles back at zero.
            if (droidFuel.currentVolume <= 0) {
				droidFuel.currentVolume = 0;
                force.x = 0;
                force.y = 0;
            }
            droidFuel.burnFuel(force.sqrMagnitude);
        }
        if (use2D)
        {
            GetComponent<Rigidbody2D>().AddForce((Vector2)force * Time.fixedDeltaTime);
            if (!GetComponent<Rigidbody2D>().isKinematic)
            {
                // The braking force grows with the excess: 2 units over maxSpeed with dragPower
                // 500 gives 1000, scaled by fixedDeltaTime.
                var delta = GetComponent<Rigidbody2D>().velocity.magnitude - direction.maxSpeed;
                if (delta > 0)
                {
                    GetComponent<Rigidbody2D>().AddForce(-GetComponent<Rigidbody2D>().velocity.normalized * delta * dragPower * Time.fixedDeltaTime);
                }
            }
        }
        else 
        {
            // In 3D the input is applied as a direct velocity change, then the velocity is cut
            // back to maxSpeed while keeping its direction.
            GetComponent<Rigidbody>().AddForce(force * Time.fixedDeltaTime, ForceMode.VelocityChange);
            if (!GetComponent<Rigidbody>().isKinematic) { 
                if (GetComponent<Rigidbody>().velocity.magnitude > direction.maxSpeed)
                {
                    GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * direction.maxSpeed;
                }
            }
        }
    }

    private float RotateFromSpeed()
    {
        var speedRatio = Mathf.Abs((use2D ? GetComponent<Rigidbody2D>().velocity.x : GetComponent<Rigidbody>().velocity.x) / direction.maxSpeed);
        var tilt = speedRatio * MAX_ANGLE;
        var rotation = tilt - Mathf.Abs(transform.rotation.x * 4);
        return rotation;
    }

    private float RotateFromDirection()
    {
        return Mathf.Lerp(transform.rotation.y, this.moveRight ? angle : -angle, rotateSpeed * Time.fixedDeltaTime);
    }
    
    /// <summary>
    /// Ends the pending thrust and stops the engine particles.
    /// </summary>
    public void Stop()
    {
        force = Vector3.zero;
        if (engineParticleSystem != null)
        {
            engineParticleSystem.Stop();
        }
    }

    /// <summary>
    /// While locked, Update takes no input from direction.
    /// </summary>
    public void SetLock(bool isLocked)
    {
        this.isLocked = isLocked;
    }

    public float GetVelocityMagnitude(){
    	return use2D ? GetComponent<Rigidbody2D>().velocity.magnitude : GetComponent<Rigidbody>().velocity.magnitude;
    }
}

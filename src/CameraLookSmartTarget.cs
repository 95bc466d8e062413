/*
 * Puts a camera aim point ahead of a moving body: Start redirects the follow and look-at targets
 * to a new object, and each physics step pulls it toward the original target plus an offset along
 * the engine's 2D velocity.
 */
using UnityEngine;

public class CameraLookSmartTarget : MonoBehaviour
{
    public SmoothLookAt lookAt;
    public SmoothFollow follow;


    public Dr01dEngine engine;
    public float sensetive;
    public float maxDistance;

    GameObject smartTarget = null;

    Transform originTarget = null;


	// Use this for initialization
	void Start () {
        if (follow != null && follow.target != null)
        {
            GameObject go = new GameObject();
            smartTarget = Instantiate(go, follow.target.transform.position, follow.target.transform.rotation) as GameObject;
            Destroy(go);
            smartTarget.name = "Camera smart lookAt";

            // Kept so FixedUpdate can still read the real target after follow is redirected.
            originTarget = follow.target;
            follow.target = smartTarget.transform;

            if (lookAt != null)
            {
                lookAt.target = smartTarget.transform;
            }


        }
	}


    void FixedUpdate()
    {
        if (smartTarget != null && engine != null)
        {
            Vector3  newPos = originTarget.position;

            

            float k = engine.GetComponent<Rigidbody2D>().velocity.magnitude / engine.direction.maxSpeed;
            k = Mathf.Min(k, 1);

            // Example: maxSpeed 10 and velocity (3,4) give speed 5, so k is 0.5; with maxDistance
            // 2 the offset is (3,4).
            newPos.x += k * maxDistance * engine.GetComponent<Rigidbody2D>().velocity.x;
            newPos.y += k * maxDistance * engine.GetComponent<Rigidbody2D>().velocity.y;

            // Vector3.Lerp clamps sensetive to 0..1, the share of the remaining gap closed per
            // step.
            smartTarget.transform.position = Vector3.Lerp(smartTarget.transform.position, newPos, sensetive);
        }
    }



    /// <summary>
    /// Throws if Start found no follow target, since smartTarget is then null.
    /// </summary>
    public Transform GetSmartTargetTransform()
    {
        return smartTarget.transform;
    }
}

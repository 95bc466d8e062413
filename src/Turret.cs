/*
 * Aims at and fires on the nearest active monster within rangeDistance. Each FixedUpdate,
 * UpdateTarget keeps the current target while it is active and in range, and otherwise rescans
 * monsterArray. The target is handed to SmoothLookAt, and Fire runs whenever it holds one, spaced
 * by restartTime and using bullets from holder. The siren animation plays while a target is held.
 */
using UnityEngine;

public class Turret : MonoBehaviour {

    public float rangeDistance;
    public Light sirenLight;
    public Holder holder;
    public float restartTime;

    private float prevFireTime;

    private Monster nearestMonster;
    private SmoothLookAt lookAt;

	// Use this for initialization
	void Start () {
        lookAt = GetComponent<SmoothLookAt>();
	    prevFireTime = Time.time;
	}

    float GetCurrentDistance()
    {
        // With no target, returns a distance just past range, so UpdateTarget rescans.
        float dist = rangeDistance + 1.0f;
        if (nearestMonster != null)
            dist = Vector3.Distance(nearestMonster.transform.position, transform.position);

        return dist;
    }

	
	void FixedUpdate ()
    {
        UpdateTarget();

        if (lookAt.target != null)
            Fire();
    }

    void UpdateTarget()
    {
        float dist = GetCurrentDistance();
        // No monsters at all: drop any target and stop.
        if (Monster.monsterArray.Count == 0)
            {
                if (nearestMonster != null)
                {
                    LoseTarget();
                }
                return;
            }

        if (nearestMonster == null || !nearestMonster.monsterPrefab.activeInHierarchy ||  dist > rangeDistance)
        {
            float minDistance = float.MaxValue;
            Monster result = null;
            foreach (Monster monster in Monster.monsterArray)
            {
                dist = Vector3.Distance(monster.gameObject.transform.position, transform.position);
                // Inactive monsters are skipped even when closer.
                if (dist < minDistance && monster.monsterPrefab.activeInHierarchy)
                {
                    minDistance = dist;
                    result = monster;
                }
            }

            // If no monster is active, minDistance stays at MaxValue and fails this test, so
            // result is never null when acquired.
            if (minDistance <= rangeDistance)
            {
                AcquireTarget(result);
            }
            else
            {
                // Only a held target is dropped, keeping the siren from being stopped repeatedly.
                if (nearestMonster != null)
                    LoseTarget();
            }
        }
    }

    void AcquireTarget(Monster nearestMonster)
    {
        lookAt.target = nearestMonster.gameObject.transform;
        this.nearestMonster = nearestMonster;

        if (sirenLight != null)
            sirenLight.GetComponent<Animation>().Play();
    }

    void LoseTarget()
    {
        nearestMonster = null;
        lookAt.target = null;

        if (sirenLight != null)
            sirenLight.GetComponent<Animation>().Stop();
    }

    void Fire()
    {
        // With restartTime 0.5, at most about two shots a second.
        if (Time.time - prevFireTime > restartTime)
        {
            prevFireTime = Time.time;
            Bullet bullet =  holder.GetFreeBullet();
            bullet.Fire(transform);
        }
    }
}

/*
 * Moves a monster along a path shared by all monsters and tracks its HP. A dead monster is hidden
 * by deactivating monsterPrefab rather than destroyed, so it stays in monsterArray for reuse. The
 * first monster enabled loads the path from wayName; later ones reuse it. On enable, HP is
 * restored and MonsterGo restarts the walk from the start.
 */
using UnityEngine;
using System.Collections;

public class Monster : MonoBehaviour
{
	public static Vector3 [] path;
    public GameObject monsterPrefab;
    public GameObject lookTo;
    public string wayName;

    /// <summary>
    /// Monsters are added in Awake and removed when destroyed, as on a level load. Dead ones stay
    /// here so they can be reused.
    /// </summary>
    public static ArrayList monsterArray = new ArrayList(); 

    public int coreDamage;
    public int HP;

    public float speed;
    public float procent;

    private float startTime;

    private int beginHP;
    // Use this for initialization
	void Awake  ()
	{
	    // Keeps the starting HP so a reused monster gets it back in OnEnable.
	    beginHP = HP;
	    monsterArray.Add(this);
	}

    void OnDestroy()
    {
        monsterArray.Remove(this);
    }

    public void OnEnable()
    {
        HP = beginHP;
        if (path == null)
        {
            path = iTweenPath.GetPath(wayName);
        }
        UpdatePosition();
        MonsterGo();
    }

    public void UpdatePosition()
    {
        iTween.PutOnPath(gameObject, path,  procent);
        // Places lookTo a hair further along, marking the direction of travel.
        iTween.PutOnPath(lookTo, path, procent + 0.00001f);
    }
    void FixedUpdate()
    {
        // Dead monsters are not moved until reactivated.
        if (monsterPrefab.activeInHierarchy)
        {
            if (HP <= 0)
            {
                MonsterDie();
            }
            else
            {
                // Progress grows by speed/1000 per second: speed 50 reaches the end in 20 seconds,
                // where Lerp clamps it at 1.
                procent = Mathf.Lerp(0.0f, 1.0f, ((Time.time - startTime) * speed / 1000.0f));

                UpdatePosition();
            }
        }
        
    }

    public void MonsterGo()
    {
        startTime = Time.time;
        procent = 0.0f;
        monsterPrefab.SetActive(true);
    }

    private void MonsterDie()
    {
        // Also zeroes HP when dying from a core hit.
        HP = 0;
        monsterPrefab.SetActive(false);
    }

    public void OnCoreCollide(DefenseCore core)
    {
        core.Damage(coreDamage);
        MonsterDie();
    }
}

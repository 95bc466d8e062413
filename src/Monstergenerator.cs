using UnityEngine;
using Random = UnityEngine.Random;

public class Monstergenerator : MonoBehaviour
{
    public GameObject monsterExample;
    public float generateLuck;

    public float timeBetweenGenerators;

    private float prevGenerateTime;
    // Use this for initialization
	void Start ()
    {
        // The template stays hidden, and only copies or reused monsters walk.
        monsterExample.SetActive(false);
	}

	void FixedUpdate ()
    {
	    // Each interval gives one spawn roll. generateLuck is its chance: 0 never spawns, and 1
	    // always does.
	    if ((Time.fixedTime - prevGenerateTime) > timeBetweenGenerators)
	    {
            prevGenerateTime = Time.fixedTime;

            if (Random.Range(0.0f, 1.0f) <= generateLuck)
                Generate();
	    }
	}

    void Generate()
    {
        GameObject monster = GetDieMonster();
        if (monster == null)
        {
            monster = Instantiate(monsterExample);
        }

        monster.SetActive(true);
    }

    GameObject GetDieMonster()
    {
        // Before a new one is instantiated, the first inactive monster is reused after being
        // rewound to the path start. Showing its body again does not run its OnEnable, so that
        // is called here to restore its HP and start time.
        foreach (Monster monster in Monster.monsterArray)
        {
            if (!monster.monsterPrefab.activeInHierarchy)
            {
                monster.procent = 0.0f;
                monster.OnEnable();
                return monster.monsterPrefab;
            }
        }
        return null;
    }
}

/*
 * Spawns randomly chosen prefabs ahead of this object up to a cap and positions them. The public
 * setParams also places recycled Garbage objects again.
 */
using UnityEngine;

public class GarbageGenerator : MonoBehaviour {

	public float TopBarrier = 10;
	public float BottomBarrier = -10;
	public int currentCountOfGarbage;
	public int maxCountOfGarbage = 50;
	public float chanceOfGenerateGerbage = 0.025f;
	public float minGenerateDistance;
	public float maxGenerateDistance;

	public GameObject[] garbages;
	
	private void Update () {
		float randomResult = Random.Range (0.0f, 1.0f);
		// Rolled once per frame: a chance of 0.025 at timeScale 1 passes on about 2.5% of frames,
		// and a lower timeScale makes spawns rarer.
		if(chanceOfGenerateGerbage * Time.timeScale >= randomResult && currentCountOfGarbage < maxCountOfGarbage) {
			int randomGarbageIndex = Random.Range(0, garbages.Length);
			generateGarbage(randomGarbageIndex);
		}
	}

	private GameObject generateGarbage (int index) {
		if (garbages == null || garbages.Length == 0 || index >= garbages.Length || garbages [index] == null) { 
			return null;
		}
		GameObject garbage = Instantiate (garbages [index]);

		// Raised before the null check, so a failed instantiation still counts toward
		// maxCountOfGarbage.
		currentCountOfGarbage++;
		if(garbage == null){
			Debug.LogError("Garbage wasn't load!");
			return null;
		}
		garbage = setParams (garbage);
		return garbage;
	}

	public GameObject setParams (GameObject garbage) {
		Garbage garbageObj = garbage.GetComponent<Garbage> ();
		if(garbageObj != null) {
			// The generator itself is the reference that Garbage measures its recycle distance
			// from, and the one that moves it back when it is born again.
			garbageObj.player = gameObject;
			garbageObj.garbageGenerator = this;
		}
		Vector3 position = new Vector3();
		// x is offset from this object by minGenerateDistance to maxGenerateDistance, y is drawn
		// between BottomBarrier and TopBarrier, and z is kept. On a new instance this runs before
		// its Start, so the defaults DynamicObject records already have gravity off.
		position.x = transform.position.x + Random.Range(minGenerateDistance, maxGenerateDistance);
		position.y = Random.Range(BottomBarrier, TopBarrier);
		position.z = garbage.transform.position.z;
		garbage.transform.position = position;
		
		if(garbage.GetComponent<Rigidbody>()!= null){
			garbage.GetComponent<Rigidbody>().useGravity = false;
			garbage.GetComponent<Rigidbody>().mass = 0.1f;
		}
		if(garbage.GetComponent<Rigidbody2D>()!= null){
			garbage.GetComponent<Rigidbody2D>().gravityScale = 0;
			garbage.GetComponent<Rigidbody2D>().mass = 0.1f;
		}
		return garbage;
	}
}

/*
 * Records the camera's travel from its Awake position for Parallax layers, and sizes the view so
 * heightScale pixels make one world unit.
 */
using UnityEngine;

public class ParallaxCamera : MonoBehaviour {

	private Vector2 defaultPos;
	public Vector2 distanceFromStart = Vector2.zero;
	public int heightScale = 100;

	private void Awake() {
		defaultPos = new Vector2(GetComponent<Camera>().transform.position.x, GetComponent<Camera>().transform.position.y);
		if(heightScale > 0 && GetComponent<Camera>() != null){
			// A screen 1080 pixels high with heightScale 100 gives size 5.4, which is a view 10.8
			// units tall.
			GetComponent<Camera>().orthographicSize = (float) Screen.height / (heightScale * 2);
		}
	}

	void FixedUpdate ()
	{
		distanceFromStart.Set(transform.position.x - defaultPos.x, transform.position.y - defaultPos.y);
	}
}

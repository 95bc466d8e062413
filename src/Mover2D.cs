/*
 * Each physics step, pushes its Rigidbody2D by the CustomInput vector scaled by fixedDeltaTime.
 */
using UnityEngine;

public class Mover2D : MonoBehaviour {

	public CustomInput direction;
	
	void FixedUpdate () {
		GetComponent<Rigidbody2D>().AddForce(direction.input * Time.fixedDeltaTime);
	}
}

/*
 * Places a layer at its start position plus the camera's travel, divided by offset or multiplied
 * by it when reverse is set.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {

	public ParallaxCamera parallaxCamera;
	public float offset;
	public bool reverse;

	private Vector3 buffer;
	private Vector3 defaultPos;

	void OnDrawGizmos ()
	{
		// This clamp runs in the editor and keeps offset at least 1.
		if (offset < 1) 
		{
			offset = 1;
		}
	}
	
	void Start ()
	{
		defaultPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

	void FixedUpdate()
	{
		if(reverse){
			buffer = parallaxCamera.distanceFromStart * offset;
		}else{
			buffer = parallaxCamera.distanceFromStart / offset;
		}
		buffer += defaultPos;
		transform.position = buffer;
	}
}

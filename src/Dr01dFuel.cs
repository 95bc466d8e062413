/*
 * Holds the fuel that Dr01dEngine burns each physics step and mirrors the level to an optional
 * GUIIndicator.
 */
using UnityEngine;

public class Dr01dFuel : MonoBehaviour {

	public GUIIndicator guiIndicator;
	public float maxVolume = 100;
	public float currentVolume = 100;
	public float burnSpeed = 5f;

	void Start () {
		if(guiIndicator!= null)
			guiIndicator.maxValue = maxVolume;
		updateGUI();
	}
	
	void Update () {
	
	}
	
	public void burnFuel(float power){
		// Power is the squared thrust, and Dr01dEngine clamps any negative result back to zero.
		currentVolume -= burnSpeed * power * Time.deltaTime;
		updateGUI();
	}
	
	private void updateGUI(){
		if(guiIndicator!= null)
			guiIndicator.currentValue = currentVolume;
	}
	
}

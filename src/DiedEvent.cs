/*
 * Runs the death sequence whenever the component is enabled. It plays an optional animation, fades
 * the camera out and the normal music down over cameraHideTime, and then switches to the death
 * music. Finally it either respawns at the last checkpoint or reloads the scene. Awake disables it
 * so the sequence waits for something to enable it.
 */
using UnityEngine;

public class DiedEvent : AnalyticsActivateObject {

	public AudioSource diedSong;
	public AudioSource normalSong;	
	public bool respawn = true;
	public bool restart = false;
	public bool hideCamera = true;
	public float cameraHideTime = 1f;
	public AnimateObjects animationDied;
	
	void Awake () {
		enabled = false;
	}
	
	public override void OnEnable(){
		if(animationDied != null){
			animationDied.Animate();
		}
		if(respawn || restart){
			if(hideCamera){
				// iTween calls the completion method by name on this object, so the string must
				// match the private method below.
				iTween.CameraFadeTo(iTween.Hash(
					"time", cameraHideTime, "amount", 1,
					"oncompletetarget", gameObject, "oncomplete", "OnCompleteAnimationCameraHide",
					"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
					"ignoretimescale", true
				));
			}else{
				Respawn();
			}
			if(normalSong != null){
				iTween.AudioTo(gameObject, iTween.Hash(
					"time", cameraHideTime,
					"audiosource", normalSong,
					"volume", 0,
					"ignoretimescale", true
				));
			}
		}
	}
	
	private void OnCompleteAnimationCameraHide(){
		if(normalSong != null){
			normalSong.enabled = false;
		}
		if(diedSong != null){
			diedSong.enabled = true;
			diedSong.volume = 0;
			diedSong.Play();
			iTween.AudioTo(gameObject, iTween.Hash(
				"time", cameraHideTime,
				"audiosource", diedSong,
				"volume", 1,
				"ignoretimescale", true
			));
		}
		Respawn();
	}
	
	private void Respawn(){
		if(respawn){
			if(CheckPointRespawn.lastRespawn != null){
				CheckPointRespawn.lastRespawn.Respawn();
			}
		}else if(restart){
			// Reload is reached only when respawn is false and restart is true.
			Loading.LoadLevel(Application.loadedLevelName);
		}
	}
}

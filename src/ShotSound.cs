/*
 * Plays one randomly picked AudioSource when a 3D or 2D collision's relative speed exceeds
 * minDamage, limited to objects tagged Player while justForPlayer is set.
 */
using UnityEngine;

public class ShotSound : MonoBehaviour {
	public AudioSource[] audio;
	public bool justForPlayer = true;
	void PlayAudio(GameObject other) {
		if(justForPlayer) {
			if("Player".Equals(other.tag) &&  audio != null && audio.Length > 0){
				GetRandomAudio().Play();
			}
		}else if(audio != null && audio.Length > 0){
			GetRandomAudio().Play();
		}
	}

	private AudioSource GetRandomAudio() {
		// The int Random.Range excludes its upper bound, so the index is always valid for a
		// non-empty array.
		return audio [Random.Range (0, audio.Length)];
	}

	public float minDamage = 1;
	
	void OnCollisionEnter(Collision collision) {
		if(collision.relativeVelocity.magnitude > minDamage){
			PlayAudio(collision.gameObject);
		}
	}
	void OnCollisionEnter2D(Collision2D collision) {
		if(collision.relativeVelocity.magnitude > minDamage){
			PlayAudio(collision.gameObject);
		}
	}
}

/*
 * Turns hard collisions into damage on the attached Dr01dHeal, ignores objects that carry
 * HelpfulObject, and plays a random impact clip.
 */
using UnityEngine;

public class Dr01dCollider : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip[] audios;
	
	private Dr01dHeal droidHeal;
	public float damageBarrier = 3;
	
	void Start ()
	{
		droidHeal = GetComponent<Dr01dHeal>();
		audioSource = GetComponent<AudioSource>();
	}

	void OnCollisionEnter (Collision collision)
	{
		// The damage is the whole impact speed, not the excess: a hit at 5 with damageBarrier 3
		// deals 5.
		if (collision.relativeVelocity.magnitude > damageBarrier) {
			HelpfulObject helpfulObject = collision.gameObject.GetComponent<HelpfulObject>();
			if(helpfulObject != null) { return;}
			if (droidHeal != null) {
				droidHeal.Damage(collision.relativeVelocity.magnitude);
				if(audioSource != null){
					audioSource.PlayOneShot(audios[Random.Range(0, audios.Length)]);
				}
			}
		}
	}
}

/*
 * A kill zone that reacts alike to 3D and 2D collisions and triggers. Any DynamicObject touching
 * it gets Boom. A body with Dr01dHeal is killed, firing onKill and the death sound only if it was
 * alive, while any other object fires them directly.
 */
using UnityEngine;

public class SuperKiller : InteractiveObject {

    public UnityEngine.UI.Button.ButtonClickedEvent onKill;
    public AudioSource diedAudio;

    /// <summary>
    /// Runs in the editor whenever gizmos draw, filling diedAudio from the object's AudioSource
    /// when it is left empty.
    /// </summary>
    private void OnDrawGizmos() {
        if(diedAudio == null) {
            diedAudio = GetComponent<AudioSource>();
        }
    }

    private void OnCollisionEnter(Collision collision) {
        OnDetect(collision.gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        OnDetect(collision.gameObject);
    }

    private void OnTriggerEnter(Collider other) {
        OnDetect(other.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other) {
        OnDetect(other.gameObject);
    }

    private void OnDetect(GameObject gObject) {
        // Unity still sends collision messages to a disabled component, so this check is what
        // turns the zone off.
        if(!enabled) {
            return;
        }
        DynamicObject dynamicObject = gObject.GetComponent<DynamicObject>();
        if(dynamicObject != null) {
            dynamicObject.Boom();
        }
        
        Dr01dHeal droid = gObject.GetComponent<Dr01dHeal>();
        if (droid != null) {
            if(droid.IsAlive()) {              
                if(onKill != null) {
                    onKill.Invoke();
                }
                if(diedAudio != null) {
                    diedAudio.Play();
                }
            }
            droid.Die();
        } else {            
            if(onKill != null) {
                onKill.Invoke();
            }
            if(diedAudio != null) {
                diedAudio.Play();
            }
        }
    }
}

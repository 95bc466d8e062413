/*
 * While an object tagged Player stays in the trigger, takes procent times damage per second from
 * its Dr01dHeal, spread over the fixed physics steps.
 */
using UnityEngine;

public class DamageTrigger : InteractiveObject {
    public float procent;
    public float damage;   

    private void OnTriggerStay(Collider other) {
        if("Player".Equals(other.gameObject.tag)) {
            Dr01dHeal health = other.gameObject.GetComponent<Dr01dHeal>();
            if(health != null) {
                health.Damage(procent * damage * Time.fixedDeltaTime);
            }
        }
    }
}

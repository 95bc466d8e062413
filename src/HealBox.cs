/*
 * A pickup that adds countOfLife to a colliding body's Dr01dHeal and plays an attached particle
 * system if there is one. It then hides itself by disabling its renderer and collider.
 */
using UnityEngine;

public class HealBox : HelpfulObject {
   
    public float countOfLife = 100;

    private void OnCollisionEnter(Collision collision) {
        Dr01dHeal droidHeal = collision.gameObject.GetComponent<Dr01dHeal>();
        if(droidHeal != null) {
           activateHealBox(droidHeal);
        }
    }

    private void activateHealBox(Dr01dHeal droidHeal) {
        droidHeal.AddHeal(countOfLife);
        if(GetComponent<ParticleSystem>() != null) {
            GetComponent<ParticleSystem>().Play();
        }        
        GetComponent<Renderer>().enabled = false;
        GetComponent<Collider>().enabled = false;
    }
}

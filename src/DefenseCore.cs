/*
 * Holds the core's hit points. Damage lowers HP, clamps it at zero and then hides the renderer. A
 * Monster entering the trigger is handed this core through OnCoreCollide.
 */
using UnityEngine;

public class DefenseCore : MonoBehaviour {
   
    public int HP;

    public void Damage(int countOfDamage) {
        HP -= countOfDamage;
        if (HP <= 0) {
            HP = 0;
            CoreDie();
        }
    }

    private void CoreDie() {
        GetComponent<Renderer>().enabled = false;
    }

    private void OnTriggerEnter(Collider collider) {
        Monster monster = collider.gameObject.GetComponent<Monster>();
        if(monster != null) {
            monster.OnCoreCollide(this);
        }
    }
}

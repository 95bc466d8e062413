/*
 * A pooled projectile. Fire puts it at a transform, activates it and pushes it forward. It
 * deactivates itself when it hits a Monster, after taking damage off that Monster's HP, or once
 * lifeTime has passed since firing, so a pool can hand it out again.
 */
using UnityEngine;

public class Bullet : MonoBehaviour{

    public enum BulletType { Rocket, Fire }

    public int damage;
    public float speed;
    public float lifeTime;

    private float fireTime;
    private Vector3 lastForce;

    public void Fire(Transform from) {
        transform.position = new Vector3(from.position.x, from.position.y, from.position.z);
        transform.rotation = new Quaternion(from.rotation.x, from.rotation.y, from.rotation.z, from.rotation.w);

        gameObject.SetActive(true);

        // Applies the opposite of the force stored by the previous Fire before adding the new one;
        // on the first Fire lastForce is zero, so this adds nothing.
        GetComponent<Rigidbody>().AddForce(-lastForce);
        lastForce = from.forward * speed;
        GetComponent<Rigidbody>().AddForce(lastForce);     

        fireTime = Time.time;
    }

    private void Damage(Monster monster) {
        monster.HP -= damage;
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other) {
        Monster monster = other.gameObject.GetComponent<Monster>();
        if(monster != null) {
            Damage(monster);
        }
    }

    protected void FixedUpdate() {
        if(Time.time - fireTime > lifeTime) {
            gameObject.SetActive(false);
        }
    }   
}

/*
 * Turns off this object's own 2D collider after its first collision.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class ColliderDisabler : MonoBehaviour
{
    void OnCollisionEnter2D (Collision2D other)
    {
        GetComponent<Collider2D>().enabled = false;
    }
}

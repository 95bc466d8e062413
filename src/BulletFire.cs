/*
 * A Bullet subtype that Holder fetches from Fire prefabs; it adds no behaviour.
 */
using UnityEngine;

public class BulletFire : Bullet {
}

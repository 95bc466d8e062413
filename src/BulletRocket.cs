/*
 * A Bullet subtype that Holder fetches from Rocket prefabs; it adds no behaviour.
 */
using UnityEngine;

public class BulletRocket : Bullet {
}

/*
 * Abstract InteractiveObject base for pickups such as HealBox and FuelTankCollider; it adds no
 * members.
 */
using UnityEngine;

public abstract class HelpfulObject : InteractiveObject {
}

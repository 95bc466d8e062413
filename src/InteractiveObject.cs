/*
 * Empty MonoBehaviour base shared by scene triggers, pickups and killers.
 */
using UnityEngine;

public class InteractiveObject : MonoBehaviour {
}

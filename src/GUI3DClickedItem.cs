/*
 * Contract for objects hit by Clicker3D rays: MoveOn while a contact is down and Click on release,
 * each with the hit point.
 */
using UnityEngine;

public abstract class GUI3DClickedItem : MonoBehaviour {

    public abstract void MoveOn(Touch touch, Vector3 point);

    public abstract void Click(Touch touch, Vector3 point);
}

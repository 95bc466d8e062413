/*
 * Shared base whose input vector derived controls write every frame.
 */
using UnityEngine;

public class CustomInput : MonoBehaviour
{
    public Vector2 input = Vector2.zero;
    public float sensetive;
    public float maxSpeed;
}

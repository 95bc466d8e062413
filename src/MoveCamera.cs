/*
 * Pushes this object's Rigidbody with the WASD keys each frame, scaled by speed and frame time.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
    public float speed;

    private Vector3 power = Vector3.zero;
    
    // Update is called once per frame
    void Update ()
    {
        power = Vector3.zero;
        
        // Opposite keys cancel: holding D and A together leaves x at 0.
        power.x += Input.GetKey(KeyCode.D)?1:0;
        power.x -= Input.GetKey(KeyCode.A)?1:0;

        power.y += Input.GetKey(KeyCode.W)?1:0;
        power.y -= Input.GetKey(KeyCode.S)?1:0;
        
        GetComponent<Rigidbody>().AddForce( power * speed * Time.deltaTime, ForceMode.Acceleration );
    }
}

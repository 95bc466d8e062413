/*
 * Each frame counts active contacts: the touches, or the left mouse button as one contact when
 * useMouse is set.
 */
using UnityEngine;

public class DynamicJoystick : MonoBehaviour
{

    public bool useMouse = false;
    public float radius;

    // Update is called once per frame
    void Update()
    {

        int touchCount = 0;
        if (useMouse)
        {
            touchCount = Input.GetMouseButton(0) ? 1 : touchCount;
        }
        else
        {
            touchCount = Input.touchCount;
        }


    }
}

/*
 * Turns screen touches and mouse presses into rays cast from this object's position, and passes
 * each hit on a GUI3DClickedItem to MoveOn while the contact is down or to Click on release. Start
 * caches the screen center and, through initSizes, the size of a view plane taken from
 * clickCamera's field of view. get3DPoint maps a screen point onto that plane one unit along
 * transform.forward. Before Start runs, center, width and height are zero, so get3DPoint returns
 * plain transform.forward.
 */
using UnityEngine;

public class Clicker3D : MonoBehaviour
{
    public Camera clickCamera;
    /// <summary>
    /// Scratch vector reused by get3DPoint; after each call it holds the last point on the view
    /// plane in world space.
    /// </summary>
    Vector3 buffer;
    Vector2 center;
    float width;
    float height;
    float ratio;

    // Use this for initialization
    void Start()
    {
        buffer = new Vector3();
        // Integer division, so an odd width such as 1081 gives a center x of 540.
        center = new Vector2(Screen.width / 2, Screen.height / 2);
        initSizes();
    }

    /// <summary>
    /// Debug aid that draws a green ray toward each of the four screen corners, with the direction
    /// scaled by 30, to show the area get3DPoint covers.
    /// </summary>
    void DrawCornerLines()
    {
        Vector3 worldPos = get3DPoint(new Vector2(0, 0));
        Debug.DrawRay(transform.position, worldPos * 30, Color.green, 10000000f);
        worldPos = get3DPoint(new Vector2(0, Screen.height));
        Debug.DrawRay(transform.position, worldPos * 30, Color.green, 10000000f);
        worldPos = get3DPoint(new Vector2(Screen.width, Screen.height));
        Debug.DrawRay(transform.position, worldPos * 30, Color.green, 10000000f);
        worldPos = get3DPoint(new Vector2(Screen.width, 0));
        Debug.DrawRay(transform.position, worldPos * 30, Color.green, 10000000f);
    }
    float DegreeToRadian(float angle)
    {
        return Mathf.PI * angle / 180.0f;
    }
    float RadianToDegree(float angle)
    {
        return angle * (180.0f / Mathf.PI);
    }
    public Vector3 get3DPoint(Vector2 touchPos)
    {
        // Example: on a 1920x1080 screen, a touch at (1440, 540) becomes (480, 0) after
        // subtracting center and (0.25, 0) after dividing, so the point lies a quarter of the
        // plane's width right of the forward point.
        touchPos -= center;
        touchPos.x /= Screen.width;
        touchPos.y /= Screen.height;
        buffer = transform.position + transform.forward;
        buffer += transform.right * width * touchPos.x;
        buffer += transform.up * height * touchPos.y;
        // Returns a direction relative to this object, not a world position; Update uses it as the
        // ray direction.
        return (buffer - transform.position);
    }


    private void initSizes()
    {
        float fieldOfView = clickCamera.fieldOfView;
        // Height of the view plane at distance 1 is 2*tan(fov/2); Unity's fieldOfView is vertical,
        // and a 60-degree field gives about 1.155.
        height = 2 * Mathf.Tan(DegreeToRadian(fieldOfView / 2));
        ratio = (float)Screen.height / Screen.width;
        // Width follows from the screen aspect: at 1920x1080 the ratio is 0.5625, so a 60-degree
        // field gives a width of about 2.05.
        width = height / ratio;
    }
    public void Update()
    {
        int touchCount = Input.touchCount;
        
        // While the mouse is held or released it is the one contact read, so a touch that the
        // device also reports as the mouse is not counted twice.
        bool mouseHeld = Input.GetMouseButton(0);
        bool mouseUp = Input.GetMouseButtonUp(0);

        if (mouseUp || mouseHeld)
            touchCount = 1;
        
        for (int i = 0; i < touchCount; i++ )
        {
            // For the mouse an empty Touch is used, and its position is replaced by
            // Input.mousePosition below. Its phase reads as Began, so a mouse release calls MoveOn
            // before Click.
            Touch touch = (mouseUp || mouseHeld) ? new Touch() : Input.GetTouch(i);
            Vector3 mouseInWorld = get3DPoint(touch.position);
            if (mouseUp || mouseHeld)
            {
                mouseInWorld = get3DPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
            }
            Ray ray = new Ray(transform.position, mouseInWorld);
            // RaycastAll returns every hit along the ray, in no guaranteed order, so items stacked
            // behind one another can all receive MoveOn.
            RaycastHit[] rayHits = Physics.RaycastAll(ray);

            foreach (RaycastHit hit in rayHits)
            {
                GUI3DClickedItem clicked = hit.collider.gameObject.GetComponent<GUI3DClickedItem>();
                if (clicked != null)
                {
                    if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || mouseHeld)
                        clicked.MoveOn(touch, hit.point);

                    if (touch.phase == TouchPhase.Ended || mouseUp)
                    {
                        clicked.Click(touch, hit.point);
                        // Leaves the hit loop for this contact, so hits later in the array get
                        // neither MoveOn nor Click this frame.
                        break;
                    }
                }
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// Sits on the touch panel. A drag counts only while swipes are allowed and the panel's collider
/// is on; on release an upward drag raises onSwipe. Power 1 is a drag of fullPowerLength pixels
/// up, and rightAngle is the sideways part of the drag over the upward part, clamped to -1..1.
/// </summary>
public class TouchInput : MonoBehaviour
{
    public delegate void SwipeHandler(float shootPower, float rightAngle);
    public static event SwipeHandler onSwipe;

    public float fullPowerLength = 300f;

    private Vector3 startPos;
    private bool dragging;

    void Update()
    {
        if (!Global.CAN_SWIPE || !GetComponent<BoxCollider>().enabled)
        {
            dragging = false;
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            startPos = Input.mousePosition;
            dragging = true;
        }
        if (!dragging)
        {
            return;
        }

        Vector3 drag = Input.mousePosition - startPos;
        if (Input.GetMouseButton(0) && Global.POWER_SLIDER)
        {
            Global.POWER_SLIDER.sliderValue = Mathf.Clamp01(drag.y / fullPowerLength);
        }

        if (Input.GetMouseButtonUp(0))
        {
            dragging = false;
            // A drag that doesn't go up is not a throw.
            if (drag.y > 0 && onSwipe != null)
            {
                onSwipe(drag.y / fullPowerLength, Mathf.Clamp(drag.x / drag.y, -1f, 1f));
            }
        }
    }
}

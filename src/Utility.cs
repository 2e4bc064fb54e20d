using UnityEngine;

public class Utility
{
    /// <summary>
    /// True on the frame the left mouse button goes down over the collider.
    /// </summary>
    public static bool isClicked_2D(Collider2D collider)
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            return collider.OverlapPoint(point);
        }
        return false;
    }
}

/*
 * Limits clicks on this UI image to points inside a PolygonCollider2D on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomButtonArea : Image
{
    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        Vector3 instance;
        // Converts the screen point to world space, where the collider tests points.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(base.rectTransform, screenPoint, eventCamera, out instance);
        return GetComponent<PolygonCollider2D>().OverlapPoint(instance);
    }
}

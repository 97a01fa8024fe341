using UnityEngine;

/// <summary>
/// Anchor layouts for RectTransform.SetAnchor.
/// </summary>
public enum AnchorPresets
{
    /// <summary>
    /// Anchored to all four edges of the parent (anchorMin 0,0, anchorMax 1,1).
    /// </summary>
    StretchAll,
}

public static class RectTransformExtensions
{
    /// <summary>
    /// Sets the anchors for the preset, with the anchored position at the given offset.
    /// </summary>
    public static void SetAnchor(this RectTransform source, AnchorPresets preset, int offsetX = 0, int offsetY = 0)
    {
        source.anchoredPosition = new Vector3(offsetX, offsetY, 0);
        switch (preset)
        {
            case AnchorPresets.StretchAll:
                source.anchorMin = new Vector2(0, 0);
                source.anchorMax = new Vector2(1, 1);
                break;
        }
    }
}

using UnityEngine;

/// <summary>
/// The canvas resolution after safe-area scaling. Zero means it is not known yet.
/// </summary>
public class UISafearea : MonoBehaviour
{
    public static Vector2 scaledResolution = Vector2.zero;
}

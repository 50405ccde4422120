using UnityEngine;

/// <summary>
/// Safe area of a view; OfficeBottom is the extra bottom space a banner ad takes.
/// </summary>
public class CutoutSafeArea : MonoBehaviour
{
    public float OfficeBottom;
}

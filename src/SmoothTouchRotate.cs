using UnityEngine;

/// <summary>
/// The finger that drags the camera; ZoomCamera reads its touch.
/// </summary>
public class SmoothTouchRotate : MonoBehaviour
{
    public static int FingerID;
}

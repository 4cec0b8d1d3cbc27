using UnityEngine;

/// <summary>
/// Colour correction image effect of the camera; CameraGraphicsSetter only holds a reference.
/// </summary>
public class MFColorCorrectionEffect : MonoBehaviour
{
}

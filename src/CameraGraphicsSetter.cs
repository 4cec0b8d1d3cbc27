/*
 * Unity component holding a private color-correction effect reference, with no methods.
 */
using UnityEngine;

public class CameraGraphicsSetter : MonoBehaviour
{
    MFColorCorrectionEffect colorCorrection;
}

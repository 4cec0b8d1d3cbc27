using UnityEngine;

/// <summary>
/// Sits on the camera and keeps it at a fixed isometric offset from its target. Zooming in brings
/// it closer by zoomPercent; a view can park it at a position of its own until reverted.
/// </summary>
public class IsometricCamera : MonoBehaviour
{
    public Vector3 offset = new Vector3(-10f, 14f, -10f);
    /// <summary>
    /// Share of the offset kept when fully zoomed in.
    /// </summary>
    public float zoomedInScale = 0.4f;

    private float _zoomPercent = 1f;
    /// <summary>
    /// How far a zoom-in goes, 0 (none) to 1 (zoomedInScale).
    /// </summary>
    public float zoomPercent
    {
        get { return _zoomPercent; }
        set { _zoomPercent = Mathf.Clamp01(value); }
    }

    private Transform m_target;
    private bool m_zoomIn;
    private bool m_temporary;
    private Vector3 m_temporaryPosition;
    private Quaternion m_temporaryRotation;
    private float m_shakeStrength;
    private float m_shakeTime;
    private float m_shakeDuration;

    public void SetTarget(Transform target)
    {
        m_target = target;
    }

    public void ZoomIn(bool zoomIn)
    {
        m_zoomIn = zoomIn;
    }

    /// <summary>
    /// Shakes the camera for `time` seconds; strength 10 moves it by up to one unit, fading out.
    /// </summary>
    public void ShakeCamera(float strength, float time)
    {
        m_shakeStrength = strength * 0.1f;
        m_shakeDuration = m_shakeTime = time;
    }

    public void SetTemporaryPositionAndROtation(CameraData cameraData)
    {
        m_temporary = true;
        m_temporaryPosition = cameraData.position;
        m_temporaryRotation = Quaternion.Euler(cameraData.rotation.x, cameraData.rotation.y, cameraData.rotation.z);
    }

    public void RevertOriginalPositionAndRotation()
    {
        m_temporary = false;
    }

    private void LateUpdate()
    {
        Vector3 position;
        Quaternion rotation;
        if (m_temporary)
        {
            position = m_temporaryPosition;
            rotation = m_temporaryRotation;
        }
        else if (m_target != null)
        {
            Vector3 currentOffset = m_zoomIn ? offset * Mathf.Lerp(1f, zoomedInScale, zoomPercent) : offset;
            position = m_target.position + currentOffset;
            rotation = Quaternion.LookRotation(-offset);
        }
        else
        {
            return;
        }

        if (m_shakeTime > 0f)
        {
            m_shakeTime -= Time.deltaTime;
            position += Random.insideUnitSphere * m_shakeStrength * Mathf.Clamp01(m_shakeTime / m_shakeDuration);
        }

        transform.position = position;
        transform.rotation = rotation;
    }
}

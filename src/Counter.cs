/*
 * Countdown shown on the attached TextMeshPro label. The remaining time is clamped at zero and
 * reformatted each time it is set, and Update subtracts the elapsed real time at intervals until
 * zero stops the count.
 */
using Talteno.Extensions;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TextMeshProUGUI))]
public class Counter : MonoBehaviour
{
    public float updateInterval = 0.5f;

    float _totalTime;

    float m_diffTime;
    float m_currentCheckTime;

    TextMeshProUGUI _textMesh;
    TextMeshProUGUI textMesh
    {
        get
        {
            if (_textMesh == null)
            {
                _textMesh = GetComponent<TextMeshProUGUI>();
            }

            return _textMesh;
        }
    }

    /// <summary>
    /// Remaining seconds; negative values are stored as 0.
    /// </summary>
    public bool isPlaying { get; private set; }

    public float totalTime
    {
        get
        {
            return _totalTime;
        }
        set
        {
            _totalTime = value;

            if (_totalTime  <= 0)
            {
                _totalTime = 0;                
            }

            textMesh.text = _totalTime.FormattedTime(true);
        }
    }

    public void StartCountdown()
    {
        // Resets the reference time so that a paused period is not subtracted.
        m_currentCheckTime = Time.time;
        isPlaying = true;
    }

    public void StopCountdown()
    {
        isPlaying = false;
    }

    void Update()
    {
        m_diffTime = Time.time - m_currentCheckTime;

        // The time is lowered only after more than updateInterval has passed, and by the whole
        // elapsed span: with an interval of 0.5 and a check 0.52 s later, 0.52 is subtracted.
        if (isPlaying && totalTime >= 0 && m_diffTime > updateInterval)
        {
            totalTime -= m_diffTime;

            if(totalTime <= 0)
            {
                isPlaying = false;
            }

            m_currentCheckTime = Time.time;
        }
    }
}

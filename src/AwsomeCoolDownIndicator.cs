/*
 * Runs a cooldown timer for the button component on the same object. CoolDown fills the timer and
 * fires the start callback, Update counts it down by frame time and fires the end callback on
 * reaching zero, and percent reads or sets the remaining fraction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(AwsomeRewiredButton))]
public class AwsomeCoolDownIndicator : MonoBehaviour
{
    public float coolDownTime = 1.0f;

    private AwsomeRewiredButton _button;

    protected AwsomeRewiredButton button
    {
        get
        {
            if(_button == null)
            {
                _button = this.GetComponent<AwsomeRewiredButton>();
            }

            return _button;
        }
    }

    private float m_timeLeftFromCooldown = 0.0f;

    public bool isCoolingDown
    {
        // The exact comparison works because Update snaps the timer to zero.
        get { return m_timeLeftFromCooldown != 0.0f; }
    }

    public virtual float percent
    {
        set
        {
            // Example: coolDownTime 2 and value 0.25 leave 0.5 seconds. Setting this fires no
            // start callback.
            m_timeLeftFromCooldown = coolDownTime * Mathf.Clamp01(value);
        }
        get { return m_timeLeftFromCooldown / coolDownTime; }
    }

    public Action OnButtonCoolDownStart;
    public Action OnButtonCoolDownEnd;

    protected virtual void Update()
    {
        if(m_timeLeftFromCooldown > 0.0f)
        {
            m_timeLeftFromCooldown -= Time.deltaTime;
            if (m_timeLeftFromCooldown <= 0.0f)
            {
                // Snapping to exactly zero makes isCoolingDown false and stops later frames from
                // firing the end callback again.
                m_timeLeftFromCooldown = 0.0f;
                if(OnButtonCoolDownEnd != null)
                {
                    OnButtonCoolDownEnd();
                }
            }
        }
    }

    protected virtual void CoolDown()
    {
        // Calling this mid-cooldown restarts the full time and fires start again.
        m_timeLeftFromCooldown = coolDownTime;
        if(OnButtonCoolDownStart != null)
        {
            OnButtonCoolDownStart();
        }
    }

    public static short GetButtonID(int actionID)
    {
        switch(actionID)
        {
            case 7:
                return 0;
            case 8:
                return 1;
            case 6:
                return 2;
            case 9:
                return 3;
            default:
                // Any action ID not listed gives -1.
                return -1;
        }
    }
}

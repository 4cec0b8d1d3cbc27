/*
 * Shows the match clock on a TextMeshPro label from incoming status and millisecond data, tinting
 * it per phase and firing announcements and voice lines. Static SetFromCom writes to the most
 * recently awakened or enabled instance. lastStatus remembers the previous phase so that
 * phase-entry announcements fire once per transition.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class Zegar : MonoBehaviour
{
    private static Zegar _this;

    public TextMeshProUGUI Timer;
    public Color32 StartColor = new Color32(230, 0, 0, 255);
    public Color32 FightColor = new Color32(230, 230, 230, 255);
    public Color32 FightLast30sColor = new Color32(0, 0, 230, 255);
    public Color32 EndColor = new Color32(230, 0, 0, 255);
    protected int lastStatus;

    void Awake()
    {
        _this = this;
    }
    void Start()
    {
    }

    void Update()
    {
    }

    void OnEnable()
    {
        _this = this;
    }

    public static void SetFromCom(ArrayList D)
    {
        // D[0] and D[1] must be boxed ints; other types throw InvalidCastException.
        int status = (int)D[0];
        int ms = (int)D[1];

        if (_this.Timer == null)
        {
            // Returning here skips the lastStatus update, so a pending phase-entry announcement
            // still fires once a label exists.
            return;
        }

        TimeSpan t = TimeSpan.FromMilliseconds(ms);
        string answer = "";
        // For example, 3723000 ms has Hours 1 and shows 01:02:03, while 62000 ms shows 01:02.
        if (t.Hours > 0)
        {
            answer = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
        }
        else
        {
            answer = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
        }

        _this.Timer.text = answer;

        if (status == 1)
        {
            _this.Timer.color = _this.StartColor;
            if (status != _this.lastStatus)
            {
                uiAnnounces.Set("{Announce_GetReadyForBattle}", t.Seconds);
                AudioManager.PlaySFX_Announce(AudioID.UA_Prepare_For_Battle);
            }

            // This uses the seconds component, not total seconds, so 62000 ms (Seconds 2) also
            // triggers it. Every call within that second repeats the cue; Seconds 2 gives key
            // Announce_Wait2 and sound UA_2.
            if (t.Seconds <= 3)
            {
                uiAnnounces.Set("{Announce_Wait" + t.Seconds.ToString() + "}", t.Seconds);
                AudioManager.PlaySFX_Announce("UA_" + t.Seconds.ToString());
            }
        }
        else if (status == 2)
        {
            // At 30000 ms or less the label switches to the last-30-seconds color.
            _this.Timer.color = (ms > 30 * 1000) ? _this.FightColor : _this.FightLast30sColor;
            if (status != _this.lastStatus)
            {
                uiAnnounces.Set("{Announce_Fight}", 2);
                AudioManager.PlaySFX_Announce(AudioID.UA_The_Battle_Begins);
            }

            if (t.Minutes == 1 && t.Seconds == 0)
            {
                uiAnnounces.Set("{Announce_1MinuteRemaining}", 1);
                AudioManager.PlaySFX_Announce(AudioID.UA_1_minute_remaining);
            }

            if (t.Minutes == 2 && t.Seconds == 0)
            {
                uiAnnounces.Set("{Announce_2MinutesRemaining}", 1);
                AudioManager.PlaySFX_Announce(AudioID.UA_2_minutes_remaining);
            }
        }
        else if (status == 3)
        {
            _this.Timer.color = _this.EndColor;
        }
        _this.lastStatus = status;
    }
}

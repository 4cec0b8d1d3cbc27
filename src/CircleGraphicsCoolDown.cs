/*
 * Shows a cooldown as a radial fill on a button and blocks the button while the cooldown runs. It
 * listens to ComEventSystem.OnCoolDown and starts the inherited cooldown when the event's buttonID
 * matches this button and its milis is positive. It re-enables the button when the base class
 * signals the end.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleGraphicsCoolDown : AwsomeCoolDownIndicator
{
    public Image fillableImage;

    void Start()
    {
        OnButtonCoolDownEnd += OnCollDownEnd;
        ComEventSystem.OnCoolDown += OnCoolDown;
    }

    void OnDestroy()
    {
        ComEventSystem.OnCoolDown -= OnCoolDown;
    }

    private void OnCoolDown(ComCoolDownDTO comCoolDownDTO)
    {
        if (GetButtonID(button.actionID) == comCoolDownDTO.buttonID)
        {
            if (comCoolDownDTO.milis > 0)
            {
                coolDownTime = comCoolDownDTO.seconds;
                CoolDown();
            }
        }
    }

    private void OnCollDownEnd()
    {
        if (button != null)
        {
            button.interactable = true;
        }
    }

    protected override void CoolDown()
    {
        base.CoolDown();

        if (button != null)
        {
            button.interactable = false;
        }
    }

    protected override void Update()
    {
        base.Update();

        // Applied again every frame so the button stays non-interactable for the whole cooldown.
        if (button != null && isCoolingDown)
        {
            button.interactable = false;
        }

        // The fill is 1 minus the base class's percent, written every frame, including when no
        // cooldown is running.
        fillableImage.fillAmount = 1.0f - percent;
    }
}

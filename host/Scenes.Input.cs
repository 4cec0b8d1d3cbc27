// The on-screen controls under the root "Controls" (kept across scenes): AwsomeRewiredManager on the
// root (its CanvasGroup shows or hides them all), the five action buttons, the move joystick, the
// swipe detector, and Rewired's own touch layout (VirtualInputLayout), switched off. The root spans
// the screen from its lower-left corner, so local positions are screen points.
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using static Build;
using Pad = RewiredConsts.VirtualController.VirtualJoystick;

public static partial class Scenes
{
    static partial void BuildControls(Transform controls)
    {
        var root = (RectTransform)controls;
        root.pivot = Vector2.zero;
        root.sizeDelta = new Vector2(Screen.width, Screen.height);
        controls.gameObject.AddComponent<Canvas>();
        controls.gameObject.AddComponent<AwsomeRewiredManager>();

        var joystick = Ui("Joystick", controls, typeof(AwsomeUIJoystick)).GetComponent<AwsomeUIJoystick>();
        ((RectTransform)joystick.transform).pivot = Vector2.zero;
        ((RectTransform)joystick.transform).sizeDelta = new Vector2(Screen.width / 2, Screen.height);
        joystick.baseTransform = (RectTransform)Ui("Base", joystick.transform, typeof(Image)).transform;
        joystick.stickTransform = (RectTransform)Ui("Stick", joystick.transform, typeof(Image)).transform;

        int[] buttons = { Pad.Button.ACTION1, Pad.Button.ACTION2, Pad.Button.ACTION3, Pad.Button.ACTION4, Pad.Button.ACTION5 };
        for (int i = 0; i < buttons.Length; i++)
        {
            var b = Ui("Action" + (i + 1), controls, typeof(Image), typeof(AwsomeRewiredButton)).GetComponent<AwsomeRewiredButton>();
            b.transform.localPosition = new Vector3(1500 + 100 * (i % 3), 150 + 120 * (i / 3), 0);
            b.buttonID = buttons[i];
            b.axisHorizontalID = Pad.Axis.RIGHT_STICK_X;
            b.axisVerticalID = Pad.Axis.RIGHT_STICK_Y;
            b.stickGameObject = Ui("Stick", b.transform);
            b.normalColor = Color.white;
            b.pressedColor = new Color(0.5f, 0.5f, 0.5f, 1);
            b.disabledColor = new Color(1, 1, 1, 0.3f);
            Set(Set(b, "colorableImage", b.GetComponent<Image>()), "icon", b.stickGameObject.AddComponent<Image>());
        }

        Obj("SwipeDetector", controls, typeof(AwsomeUISwipeDetector));

        var layout = Ui("VirtualInputLayout", controls, typeof(VirtualInputLayout)).GetComponent<VirtualInputLayout>();
        layout.moveRegion = Ui("MoveRegion", layout.transform, typeof(Rewired.ComponentControls.TouchRegion)).GetComponent<Rewired.ComponentControls.TouchRegion>();
        Rewired.ComponentControls.TouchButton Touch(string name) => Ui(name, layout.transform, typeof(Rewired.ComponentControls.TouchButton)).GetComponent<Rewired.ComponentControls.TouchButton>();
        layout.actionButton1_A = Touch("A");
        layout.actionButton2_B = Touch("B");
        layout.actionButton3_X = Touch("X");
        layout.actionButton4_Y = Touch("Y");
        layout.actionButton5_R1 = Touch("R1");
        Set(layout, "_layout", InputLayout.Lobby);
        layout.gameObject.SetActive(false);
    }
}

using AreaUI;
using Talteno.UI;
using UnityEngine;

/// <summary>
/// A lobby view opened by LobbyUIViews for its section. The player stands at
/// playerDummyTransform (set from the section's AreaUIVolume) and, when asked, the camera takes
/// cameraData while the view is open.
/// </summary>
public class UIView : UIOpenableElement
{
    public UISection section;
    public Transform playerDummyTransform;
    public bool useCustomCameraPositionAndRotation;
    public CameraData cameraData;
}

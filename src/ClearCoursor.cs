/*
 * Each LateUpdate casts a ray from the main camera through the mouse position against the chosen
 * layers. While the left button is held and the pointer is not over UI, a hit on layer 9 sends the
 * attack command to the world server. Any other hit stores the hit point in the move command and
 * sends that instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClearCoursor : MonoBehaviour
{
    public LayerMask layers;
    /// <summary>
    /// Both commands are created once and reused every send; only the move command gets fresh data
    /// first.
    /// </summary>
    MoveCommand m_moveCommand = new MoveCommand();
    AttackCommand m_attackCommand = new AttackCommand();
    Camera _projectionCamera;
    protected Camera projectionCamera
    {
        get
        {
            // The null check also re-fetches Camera.main if the cached camera was destroyed.
            if (_projectionCamera == null) _projectionCamera = Camera.main;
            return _projectionCamera;
        }
    }
    void LateUpdate()
    {
        Reproject(projectionCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity, projectionCamera.transform.up);
    }

    void Reproject(Ray Ray, float CastLength, Vector3 ReferenceUp)
    {
        RaycastHit hit;
        if (Physics.Raycast(Ray, out hit, float.PositiveInfinity, layers.value))
        {  
            // Stops a click on a UI element from also issuing a world command.
            if (!EventSystem.current.IsPointerOverGameObject())
            {
                int layer = hit.collider.gameObject.layer;

                // GetMouseButton is true on every frame the button is held, so commands repeat
                // each frame while pressed.
                if (Input.GetMouseButton(0))
                {
                    if (layer == 9)
                    {
                        Singleton<NetworkClientManager>.Instance.SendCommandServer(ServerType.World, m_attackCommand);
                    }
                    else
                    {
                        m_moveCommand.UpdateData(hit.point);
                        Singleton<NetworkClientManager>.Instance.SendCommandServer(ServerType.World, m_moveCommand);
                    }                    
                }
            }
        }
    }
}

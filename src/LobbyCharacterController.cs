using UnityEngine;
using UnityEngine.EventSystems;
using Talteno.Extensions;

/// <summary>
/// The player's character in the lobby: walks with the move stick (through its Movement), shows
/// the look being previewed, and turns by pointer drag. While a view holds it at its own spot
/// (SetPositiontransform) it does not walk.
/// </summary>
public class LobbyCharacterController : MonoBehaviour
{
    public CharacterDTO character;

    private GameObject m_model;
    private Transform m_outerPositionTransform;
    private Vector3 m_freePosition;
    private Quaternion m_freeRotation;
    private PointerEventData m_rotationEventData;

    private void Start()
    {
        IsometricCamera isoCamera = FindObjectOfType<IsometricCamera>();
        if (isoCamera != null) isoCamera.SetTarget(transform);
    }

    /// <summary>
    /// Puts the character at `outer` (a view's dummy spot); null gives it back its place from
    /// before and lets it walk again.
    /// </summary>
    public void SetPositiontransform(Transform outer)
    {
        if (m_outerPositionTransform == null && outer != null)
        {
            m_freePosition = transform.position;
            m_freeRotation = transform.rotation;
        }
        else if (m_outerPositionTransform != null && outer == null)
        {
            transform.position = m_freePosition;
            transform.rotation = m_freeRotation;
        }

        m_outerPositionTransform = outer;
        if (outer != null)
        {
            transform.position = outer.position;
            transform.rotation = outer.rotation;
        }
    }

    /// <summary>
    /// Replaces the model child with a blank placeholder named after the look's id.
    /// </summary>
    public void LoadCharacter(CharacterDTO character)
    {
        this.character = character;
        if (m_model != null)
        {
            Destroy(m_model);
        }

        m_model = new GameObject(character.id);
        m_model.transform.SetParent(transform);
        m_model.transform.localPosition = Vector3.zero;
        m_model.transform.localRotation = Quaternion.identity;
    }

    public void OnRotationDown(PointerEventData data)
    {
        m_rotationEventData = data;
    }

    public void OnRotationUp(PointerEventData data)
    {
        m_rotationEventData = null;
    }

    private void Update()
    {
        if (m_rotationEventData != null)
        {
            // Only yaw: half a degree per pixel of horizontal drag.
            transform.rotation = Quaternion.AngleAxis(transform.eulerAngles.y - m_rotationEventData.delta.x * 0.5f, Vector3.up);
        }

        Movement movement = GetComponent<Movement>();
        if (m_outerPositionTransform != null || movement == null || Camera.main == null)
        {
            return;
        }

        Vector2 axes = Singleton<AwsomeRewiredManager>.Instance.moveAxis;
        if (axes.magnitude > 1)
        {
            axes.Normalize();
        }
        movement.ApplyMove(Camera.main.transform.RelativeDirectionV3(axes));
    }
}

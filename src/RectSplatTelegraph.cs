/*
 * Drives a rectangular skill indicator that extends from this object along its -right axis.
 * Setting direction turns the object. Setting range stores half the value in m_range and slides
 * the base projector back by half the length. initData builds the half extents of the box that
 * FindInRange overlaps on the groundAndUnits layers, and Compare orders hits nearest first.
 */
using UnityEngine;
using Werewolf.StatusIndicators;
using Werewolf.StatusIndicators.Components;

public class RectSplatTelegraph : SplatTelegraph
{
    public ShaderPropValue shaderFillValue = new ShaderPropValue("_Fill", 0.5);
    Vector3 m_extents;
    float m_halfWidth;
    Vector2 m_direction;
    Vector3 m_rotationVector = Vector3.zero;
    public Projector baseProjector;
    public override ScalingType scaling { get { return ScalingType.LengthOnly; } }

    public override Vector2 direction
    {
        get
        {
            return m_direction.normalized;
        }
        set
        {
            m_direction = value;
            // Forward becomes (dir.y, 0, -dir.x); for example, direction (0,1) gives forward
            // (1,0,0).
            m_rotationVector.x = m_direction.y;
            m_rotationVector.z = -m_direction.x;
            transform.forward = m_rotationVector;
        }
    }

    public override float range
    {
        set
        {
            m_range = value * 0.5f;
            m_cahcedLocalPosition.x = -value * 0.5f;
            if (baseProjector != null)
            {
                m_cahcedLocalPosition.y = baseProjector.transform.localPosition.y;
                baseProjector.transform.localPosition = m_cahcedLocalPosition;
            }

            shaderFillValue.value = progress;
            SetShaderValue(shaderFillValue);
            OnValueChanged();
        }
    }

    public override SkillInitDTO initData
    {
        set
        {
            range = value.range;
            // Width 10 becomes 8, giving halfWidth 4 and box half-depth m_extents.z of 4.8.
            width = value.width * 0.8f;
            m_halfWidth = width * 0.5f;
            m_extents.x = range;
            m_extents.y = verticalAcceptableDifference;
            m_extents.z = m_halfWidth * 1.2f;
        }
    }

    private void OnValidate()
    {
        OnValueChanged();
        UpdateProjectorMaterialPairs();
    }

    public override int FindInRange(Collider[] results)
    {
        // The box center sits range units along -right; m_extents are half extents, so the box
        // spans twice them on each axis.
        return Physics.OverlapBoxNonAlloc(transform.position + -(transform.right) * range, m_extents, results, transform.rotation, groundAndUnits);

    }

    public override int Compare(Collider x, Collider y)
    {
        Vector3 del = transform.position - x.transform.position;
        float valueA = (del).sqrMagnitude;
        return valueA.CompareTo((transform.position - y.transform.position).sqrMagnitude);
    }
}

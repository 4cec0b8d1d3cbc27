using System;
using UnityEngine;
using Werewolf.StatusIndicators;

/// <summary>
/// A cone from this object along direction, width being its full angle in degrees: picks up
/// colliders inside the cone within range, at roughly the same height.
/// </summary>
public class AngleSplatTelegraph : SplatTelegraph
{
    private Vector2 m_direction = Vector2.zero;
    private Vector3 m_forward = Vector3.forward;

    public override ScalingType scaling { get { return ScalingType.LengthAndHeight; } }

    public override Vector2 direction
    {
        get { return m_direction.normalized; }
        set
        {
            m_direction = value;
            if (value.sqrMagnitude > 0f)
            {
                m_forward = new Vector3(value.x, 0f, value.y).normalized;
                transform.forward = m_forward;
            }
        }
    }

    public override SkillInitDTO initData
    {
        set
        {
            range = value.range;
            width = value.width;
        }
    }

    public override int FindInRange(Collider[] results)
    {
        if (m_tmpResults == null || m_tmpResults.Length != results.Length)
            m_tmpResults = new Collider[results.Length];

        foundLength = Physics.OverlapSphereNonAlloc(transform.position, range, m_tmpResults, groundAndUnits);
        float minCos = (float)Math.Cos(width * 0.5f * Math.PI / 180.0);

        nextInRange = 0;
        for (var i = 0; i < foundLength; i++)
        {
            m_cachedInRangeObjectPosition = m_tmpResults[i].transform.position;
            Vector3 offset = m_cachedInRangeObjectPosition - transform.position;
            offset.y = 0f;
            // A target right at the centre counts as inside.
            if (Mathf.Abs(transform.position.y - m_cachedInRangeObjectPosition.y) < verticalAcceptableDifference
                && (offset.sqrMagnitude < 0.0001f || Vector3.Dot(offset.normalized, m_forward) >= minCos))
            {
                results[nextInRange] = m_tmpResults[i];
                nextInRange++;
            }
        }

        return nextInRange;
    }

    /// <summary>
    /// Nearest first.
    /// </summary>
    public override int Compare(Collider x, Collider y)
    {
        float valueA = (transform.position - x.transform.position).sqrMagnitude;
        return valueA.CompareTo((transform.position - y.transform.position).sqrMagnitude);
    }
}

using UnityEngine;
using Werewolf.StatusIndicators;

/// <summary>
/// An aiming line from this object along direction: picks up colliders ahead of it, within range
/// and within half the width of the line, at roughly the same height.
/// </summary>
public class AimSplatTelegraph : SplatTelegraph
{
    private Vector2 m_direction = Vector2.zero;
    protected Vector3 m_forward = Vector3.forward;

    public override ScalingType scaling { get { return ScalingType.LengthOnly; } }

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

        nextInRange = 0;
        for (var i = 0; i < foundLength; i++)
        {
            m_cachedInRangeObjectPosition = m_tmpResults[i].transform.position;
            Vector3 offset = m_cachedInRangeObjectPosition - transform.position;
            offset.y = 0f;
            if (Mathf.Abs(transform.position.y - m_cachedInRangeObjectPosition.y) < verticalAcceptableDifference && Inside(offset))
            {
                results[nextInRange] = m_tmpResults[i];
                nextInRange++;
            }
        }

        return nextInRange;
    }

    /// <summary>
    /// Ahead of this object and within half the width of the line; a line without width still
    /// takes targets within one unit of it.
    /// </summary>
    protected virtual bool Inside(Vector3 offset)
    {
        float along = Vector3.Dot(offset, m_forward);
        return along >= 0f && (offset - m_forward * along).magnitude <= Mathf.Max(width * 0.5f, 1f);
    }

    /// <summary>
    /// Nearest first along the line.
    /// </summary>
    public override int Compare(Collider x, Collider y)
    {
        float valueA = Vector3.Dot(x.transform.position - transform.position, m_forward);
        return valueA.CompareTo(Vector3.Dot(y.transform.position - transform.position, m_forward));
    }
}

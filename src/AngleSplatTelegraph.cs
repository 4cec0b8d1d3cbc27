using System;
using UnityEngine;
using Werewolf.StatusIndicators;

/// <summary>
/// A cone from this object along direction, width being its full angle in degrees: picks up
/// colliders inside the cone within range, at roughly the same height.
/// </summary>
public class AngleSplatTelegraph : AimSplatTelegraph
{
    public override ScalingType scaling { get { return ScalingType.LengthAndHeight; } }

    /// <summary>
    /// Inside the cone; a target right at the centre counts as inside.
    /// </summary>
    protected override bool Inside(Vector3 offset)
    {
        float minCos = (float)Math.Cos(width * 0.5f * Math.PI / 180.0);
        return offset.sqrMagnitude < 0.0001f || Vector3.Dot(offset.normalized, m_forward) >= minCos;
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

/*
 * Drives a circular skill-area indicator. Its shader fill follows progress. Hit searches take
 * colliders on the groundAndUnits layers inside a sphere of radius range around this object, and
 * keep only those whose pivot lies within verticalAcceptableDifference in height. Compare orders
 * colliders nearest first, so callers can sort the found array by distance.
 */
using UnityEngine;
using Werewolf.StatusIndicators;
using Werewolf.StatusIndicators.Components;

public class CircleSplatTelegraph : SplatTelegraph
{
    private ShaderPropValue m_shaderFillValue = new ShaderPropValue("_Fill", 0.5);
    public override ScalingType scaling { get { return ScalingType.LengthAndHeight; } }

    private void OnValidate()
    {
        OnValueChanged();
    }

    public override void OnValueChanged()
    {
        base.OnValueChanged();
        // Fill starts at 0.5 and is replaced by progress on every change, then handed to
        // SetShaderValue.
        m_shaderFillValue.value = progress;
        SetShaderValue(m_shaderFillValue);
    }

    public override Vector2 direction
    {
        get
        {
            return Vector3.zero;
        }
        set
        {
            
        }
    }

    public override SkillInitDTO initData
    {
        set
        {
            Logger.Log(value);
            range = value.range;
        }
    }

    public override int FindInRange(Collider[] results)
    {
        // The scratch buffer is rebuilt only when the caller's array length changes, so repeated
        // calls with the same array allocate nothing.
        if (m_tmpResults == null || m_tmpResults.Length != results.Length)
            m_tmpResults = new Collider[results.Length];

        foundLength = Physics.OverlapSphereNonAlloc(transform.position, range, m_tmpResults, groundAndUnits);

        nextInRange = 0;
        for (var i = 0; i < foundLength; i++)
        {
            m_cachedInRangeObjectPosition = m_tmpResults[i].transform.position;
            // Height check on pivot positions: with verticalAcceptableDifference 2, a unit 1.5
            // above passes and one 2 above is dropped. Survivors are packed into results from
            // index 0.
            if (Mathf.Abs(transform.position.y - m_cachedInRangeObjectPosition.y) < verticalAcceptableDifference)
            {
                results[nextInRange] = m_tmpResults[i];
                nextInRange++;
            }
        }

        return nextInRange;
    }

    public override int Compare(Collider x, Collider y)
    {
        Vector3 del = transform.position - x.transform.position;
        float valueA = (del).sqrMagnitude;
        return valueA.CompareTo((transform.position - y.transform.position).sqrMagnitude);
    }

}

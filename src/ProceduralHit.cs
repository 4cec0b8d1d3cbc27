/*
 * Routes a hit to the FinalIK HitReaction on a child: it picks the effector hit-point collider
 * whose bounds lie closest to the hit position and calls Hit with that collider, the force and the
 * position.
 */
using UnityEngine;
using RootMotion.FinalIK;

public class ProceduralHit : MonoBehaviour {

	private HitReaction m_hitReaction;

	public HitReaction hitReaction {
		get 
		{
			if(m_hitReaction==null)
				m_hitReaction = GetComponentInChildren<HitReaction>();
			return m_hitReaction;
		}
	}
	public Transform headBone {
		get { return hitReaction.ik.solver.headMapping.bone; }
	}
	public void ApplyHitToNearestCollider(Vector3 hitPosition, Vector3 force)
	{
        var hitCollider = GetNearestCollider(hitPosition);
		if(hitCollider!=null)
		{
			Logger.Log(hitCollider.gameObject.name);
			hitReaction.Hit(hitCollider, force, hitPosition);
		}
	}
	protected Collider GetNearestCollider(Vector3 position)
	{
		Collider nearestCollider = null;
		float min = float.MaxValue;
		if (hitReaction.effectorHitPoints != null)
		{
			for (int i = 0; i < hitReaction.effectorHitPoints.Length; i++)
			{
				var collider = hitReaction.effectorHitPoints[i].collider;
				// ClosestPointOnBounds uses the axis-aligned bounds, so a point inside them gives
				// a distance of zero.
				float distance = Vector3.Distance(collider.ClosestPointOnBounds(position), position);
				// The strict comparison keeps the first collider on ties; with no hit points, null
				// is returned and no hit is applied.
				if (min > distance)
				{
					nearestCollider = collider;
					min = distance;
				}
			}
		}
		return nearestCollider;
	}
}

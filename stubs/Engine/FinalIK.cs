// Stand-in for the FinalIK asset's HitReaction (RootMotion.FinalIK; src has the effector enums):
// Hit pushes the hit point's collider transform along the force (0.01 m per unit), easing back
// over 0.3 s in LateUpdate. The IK rig is only the head bone reference.
using System;
using UnityEngine;

namespace RootMotion.FinalIK
{
    [Serializable]
    public class IKMappingBone
    {
        public Transform bone;
    }

    [Serializable]
    public class IKSolverFullBodyBiped
    {
        public IKMappingBone headMapping = new IKMappingBone();
    }

    public class FullBodyBipedIK : MonoBehaviour
    {
        public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();
    }

    [Serializable]
    public class HitPointEffector
    {
        public Collider collider;
    }

    public class HitReaction : MonoBehaviour
    {
        const float Give = 0.01f, Length = 0.3f;

        public FullBodyBipedIK ik;
        public HitPointEffector[] effectorHitPoints;

        Transform hitTransform;
        Vector3 push, applied;
        float timer;

        /// <summary>Does nothing for a collider that is not one of effectorHitPoints.</summary>
        public void Hit(Collider collider, Vector3 force, Vector3 point)
        {
            if (effectorHitPoints == null || Array.Find(effectorHitPoints, h => h.collider == collider) == null) return;
            if (hitTransform != null) hitTransform.position -= applied;
            hitTransform = collider.transform;
            push = force * Give;
            applied = Vector3.zero;
            timer = 0;
        }

        void LateUpdate()
        {
            if (hitTransform == null) return;
            timer += Time.deltaTime;
            float weight = Mathf.Clamp01(1 - timer / Length);
            hitTransform.position += push * weight - applied;
            applied = push * weight;
            if (weight == 0) hitTransform = null;
        }
    }
}

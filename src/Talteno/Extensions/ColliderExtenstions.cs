/*
 * Picks one collider from an array relative to a target transform, by distance, by how closely it
 * lies along the target's forward, or by a mix of both. FindCollider dispatches on the search
 * method to one of four pickers; each scans the array once, keeps a running best and returns null
 * when the array is empty or nothing qualifies. Facing is the dot product of the normalized offset
 * with target.forward, so 1 is straight ahead, 0 is sideways and a negative value is behind.
 */
using UnityEngine;

namespace Talteno.Extensions
{
    public static class ColliderExtenstions
    {

        public static Collider FindCollider(this Collider[] colliders, Transform target, ColliderSearchMethod colliderCheckType = ColliderSearchMethod.Distance)
        {
            switch (colliderCheckType)
            {
                case ColliderSearchMethod.Distance:
                    return NearestCollider(colliders, target.position);
                case ColliderSearchMethod.Direction:
                    return FacingCollider(colliders, target);
                case ColliderSearchMethod.NearestIn45DegreeRange:
                    return NearestFacing45Collider(colliders, target);
                case ColliderSearchMethod.FirstDistanceThenAngle:
                    return FirstDistanceThenAngle(colliders, target);
            }
            // Reached only for a method value matching none of the four cases, such as an integer
            // cast to the enum.
            return null;
        }

        /// <summary>
        /// Returns nearest position from array
        /// </summary>
        public static Collider NearestCollider(this Collider[] colliders, Vector3 position)
        {
            Collider nearest = null;
            // Starting at float.MaxValue lets the first collider always win; because the test is
            // strict, ties keep the earlier collider.
            float distance = float.MaxValue;
            for (int i = 0; i < colliders.Length; i++)
            {
                float currentDist = Vector3.Distance(colliders[i].transform.position, position);
                if (currentDist < distance)
                {
                    nearest = colliders[i];
                    distance = currentDist;
                }
            }

            return nearest;
        }

        /// <summary>
        /// Returns facing collider
        /// </summary>
        public static Collider FacingCollider(this Collider[] colliders, Transform target)
        {
            Collider nearest = null;
            // -2 is below any dot product of unit vectors, which lies in [-1, 1], so the first
            // collider passing the threshold becomes the pick.
            float facing = -2;
            for (int i = 0; i < colliders.Length; i++)
            {
                Vector3 toTransform = colliders[i].transform.position - target.position;
                float currentFace = Vector3.Dot(toTransform.normalized, target.forward);
                // The 0.1 floor drops colliders beside or behind; one exactly 90 degrees off
                // forward gives dot 0 and is skipped, so null is possible even with a non-empty
                // array.
                if (currentFace > facing && currentFace > 0.1f)
                {
                    nearest = colliders[i];
                    facing = currentFace;
                }
            }

            return nearest;
        }

        /// <summary>
        /// Returns nearest facing at specified angle (currently 45 degrees)
        /// </summary>
        public static Collider NearestFacing45Collider(this Collider[] colliders, Transform target)
        {
            Collider nearest = null;
            float facing = -2;
            float distance = float.MaxValue;
            for (int i = 0; i < colliders.Length; i++)
            {
                // Facing only gates a candidate here; distance alone ranks the ones that pass.
                float currentDist = Vector3.Distance(colliders[i].transform.position, target.position);
                Vector3 toTransform = colliders[i].transform.position - target.position;
                float currentFace = Vector3.Dot(toTransform.normalized, target.forward);
                // The name says 45 degrees, but the shown check accepts anything in front (dot >
                // 0) that is closer than the current pick.
                if (currentFace > 0 && currentDist < distance)
                {
                    nearest = colliders[i];
                    distance = currentDist;
                    facing = currentFace;
                }
            }

            return nearest;
        }
        /// <summary>
        /// Returns nearest facing collider by distance, after angles are calculated
        /// </summary>
        public static Collider FirstDistanceThenAngle(this Collider[] colliders, Transform target)
        {
            //Closest
            float distance = 2;
            float facing = -2;
            Collider closest = null;
            Collider facingCollider = null;
            for (int i = 0; i < colliders.Length; i++)
            {
                Vector3 toTransform = colliders[i].transform.position - target.position;
                float currentFace = Vector3.Dot(toTransform.normalized, target.forward);
                if (currentFace > 0.1f)
                {
                    float dist = Vector3.Distance(colliders[i].transform.position, target.position);
                    if (currentFace > facing)
                    {
                        facingCollider = colliders[i];
                        facing = currentFace;
                    }
                    // Distance limit of 2 units: the nearest facing collider within it wins,
                    // otherwise the most aligned facing collider is returned.
                    if (dist < distance)
                    {
                        closest = colliders[i];
                        distance = dist;

                    }
                }
            }

            // A collider ahead and within 2 units beats a better-aligned one further away: A at
            // 1.5 units with dot 0.5 is returned over B at 5 units with dot 0.99.
            if (closest != null)
                return closest;
            else
                return facingCollider;
        }
    }
}

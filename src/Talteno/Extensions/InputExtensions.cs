using UnityEngine;

namespace Talteno.Extensions
{
    public static class InputExtensions
    {
        /// <summary>
        /// Shared static buffers make these methods unsafe to call from several threads at once.
        /// </summary>
        static Vector3 m_relativeforward;
        static Vector3 m_relativeRight;
        static Vector3 m_relDir;
        static Vector2 m_dir;
        /// <summary>
        /// Returns Vector2 which represents direction
        /// relative to transform's forward and right vector's.
        /// IMPORTANT - when using result of function, go
        /// vector.x, vector.y
        /// </summary>
        public static Vector2 RelativeDirection(this Transform relativeObject, Vector2 direction)
        {
            //get ref dir
            m_relativeforward = relativeObject.forward;
            m_relativeRight = relativeObject.right;
            //zero y
            m_relativeforward.y = m_relativeRight.y = 0;
            //normalize now
            m_relativeforward.Normalize();
            m_relativeRight.Normalize();
            m_relDir = m_relativeforward * direction.y + m_relativeRight * direction.x;
            m_dir.x = m_relDir.x;
            // The world z component goes into y of the 2D result, so x maps to world x and y maps
            // to world z.
            m_dir.y = m_relDir.z;
            return m_dir;
        }

        public static Vector3 RelativeDirectionV3(this Transform relativeObject, Vector2 direction)
        {
            Vector2 result = RelativeDirection(relativeObject, direction);
            Vector3 final = Vector3.zero;
            final.x = result.x;
            final.z = result.y;

            return final;
        }
    }
}

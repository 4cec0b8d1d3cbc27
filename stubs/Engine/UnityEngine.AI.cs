// Stand-in for UnityEngine.AI (navigation): the ground is flat (y = 0) and all walkable, so SamplePosition
// gives the point below or above the sampled one when that lies within maxDistance, else misses; a NavMeshAgent walks its transform straight to its destination at `speed`
// on the frame loop (a MonoBehaviour here, so the frame loop updates it).
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
            return Mathf.Abs(sourcePosition.y) <= maxDistance;
        }
    }

    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        bool moving;
        Vector3 _destination;

        public Vector3 destination
        {
            get { return _destination; }
            set { _destination = value; moving = true; }
        }

        void Update()
        {
            if (moving) transform.position = Vector3.MoveTowards(transform.position, _destination, speed * Time.deltaTime);
        }
    }
}

// Stand-in for UnityEngine.AI.NavMesh and NavMeshHit (plain): every point asked is on the mesh.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>
        /// Unlike Unity, the point comes back unmoved, and maxDistance and areaMask are ignored.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit();
            hit.position = sourcePosition;
            return true;
        }

        /// <summary>
        /// Unity returns the nearest mesh edge; this gives back the source point.
        /// </summary>
        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            return SamplePosition(sourcePosition, out hit, 0f, areaMask);
        }
    }
}

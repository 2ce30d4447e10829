// Stand-in for UnityEngine.LineRenderer (plain): remembers its points.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];

        public int positionCount
        {
            get { return positions.Length; }
            set { System.Array.Resize(ref positions, Mathf.Max(0, value)); }
        }

        public void SetVertexCount(int count) { positionCount = count; }
        /// <summary>
        /// Ignores the colors; Unity sets the start and end colors.
        /// </summary>
        public void SetColors(Color start, Color end) { }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }
}

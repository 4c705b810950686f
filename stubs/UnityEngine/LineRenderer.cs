// Stand-in for the Unity engine (UnityEngine): LineRenderer. Nothing is drawn; it keeps its points and widths.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        float startWidth = 1f, endWidth = 1f;

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            positions[index] = position;
        }

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }
}

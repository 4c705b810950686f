// Stand-in for the Unity engine (UnityEngine): Gizmos. Editor drawing only; nothing is drawn or recorded.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}

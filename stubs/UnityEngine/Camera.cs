// Stand-in for the Unity engine (UnityEngine): Camera. Nothing is rendered; points are projected through a plain
// perspective camera at the transform's position and rotation (looking along its forward axis).
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects)
                {
                    if (!Engine.IsActive(go) || go.tag != "MainCamera") continue;
                    Camera c = go.GetComponent(typeof(Camera)) as Camera;
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Until the Screen stand-in is on main: the screen size the projections use.
        static float ScreenWidth { get { return 1680f; } }
        static float ScreenHeight { get { return 1050f; } }

        float HalfHeight(float depth) { return depth * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360.0); }

        // Viewport: (0,0) bottom left, (1,1) top right; z is the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = position - t.position;
            Vector3 r = t.right, u = t.up, f = t.forward;
            float x = d.x * r.x + d.y * r.y + d.z * r.z;
            float y = d.x * u.x + d.y * u.y + d.z * u.z;
            float z = d.x * f.x + d.y * f.y + d.z * f.z;
            float h = HalfHeight(z), w = h * ScreenWidth / ScreenHeight;
            return new Vector3(0.5f + 0.5f * x / w, 0.5f + 0.5f * y / h, z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float h = HalfHeight(position.z), w = h * ScreenWidth / ScreenHeight;
            float x = (position.x - 0.5f) * 2f * w, y = (position.y - 0.5f) * 2f * h;
            return t.position + t.right * x + t.up * y + t.forward * position.z;
        }

        // Screen: pixels from the bottom left of the whole screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * ScreenWidth, v.y * ScreenHeight, v.z);
        }
    }
}

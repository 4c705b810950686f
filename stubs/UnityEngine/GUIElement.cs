// Stand-in for the Unity engine (UnityEngine): GUIElement, GUIText and GUITexture, screen overlays placed by their transform.
using System;

namespace UnityEngine
{
    // Placed in viewport coordinates by transform.position (x, y in 0..1); screen rects have y upwards, as Input.mousePosition.
    public class GUIElement : Behaviour
    {
        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }

        public virtual Rect GetScreenRect() { return new Rect(0f, 0f, 0f, 0f); }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        // Centre at the viewport position, size from the transform's scale (in screens), then pixelInset added.
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            Vector3 s = transform.lossyScale;
            float w = s.x * Screen.width, h = s.y * Screen.height;
            return new Rect(p.x * Screen.width - w / 2f + pixelInset.x, p.y * Screen.height - h / 2f + pixelInset.y,
                            w + pixelInset.width, h + pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        const float CharWidth = 8f, LineHeight = 16f;

        public string text = "";
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public Font font;
        public Vector2 pixelOffset;
        Material ownMaterial;

        // Each GUIText gets its own material (hover and fades write material.color).
        public Material material
        {
            get
            {
                if (ownMaterial == null) ownMaterial = new Material((Shader)null);
                return ownMaterial;
            }
            set { ownMaterial = value; }
        }

        // The text's box (8 px a character, 16 px a line) placed at the anchor point.
        public override Rect GetScreenRect()
        {
            string[] lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            float w = longest * CharWidth, h = lines.Length * LineHeight;
            Vector3 p = transform.position;
            float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
            int a = (int)anchor;
            if (a % 3 == 1) x -= w / 2f; else if (a % 3 == 2) x -= w;
            if (a / 3 == 0) y -= h; else if (a / 3 == 1) y -= h / 2f;
            return new Rect(x, y, w, h);
        }
    }
}

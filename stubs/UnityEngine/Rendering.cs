// Stand-in for the Unity engine (UnityEngine): rendering objects (Renderer, MeshRenderer, MeshFilter, Material, Shader,
// Texture, Texture2D, MovieTexture). Nothing is drawn: they keep their values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        int ownedBy;   // instance ID of the renderer that made `shared` its own copy (a clone's copy is not its own)

        // The material as assigned (by the player, as the inspector does); shared between renderers.
        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; ownedBy = 0; }
        }

        // This renderer's own material: the first read copies the shared one, as Unity does.
        public Material material
        {
            get
            {
                if (shared != null && ownedBy != GetInstanceID())
                {
                    shared = shared.Copy();
                    ownedBy = GetInstanceID();
                }
                return shared;
            }
            set { shared = value; ownedBy = GetInstanceID(); }
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class MeshFilter : Component { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1f, 1f);
        public Vector2 mainTextureOffset;

        public Material(Shader shader) { this.shader = shader; }

        public void SetTexture(string propertyName, Texture texture)
        {
            if (propertyName == "_MainTex") mainTexture = texture;
            else textures[propertyName] = texture;
        }

        internal Material Copy()
        {
            Material m = new Material(shader)
            {
                name = name + " (Instance)",
                color = color,
                mainTexture = mainTexture,
                mainTextureScale = mainTextureScale,
                mainTextureOffset = mainTextureOffset
            };
            foreach (var t in textures) m.textures[t.Key] = t.Value;
            return m;
        }
    }

    public sealed class Shader : Object
    {
        public bool isSupported { get { return true; } }

        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    // A blank texture that keeps its pixels.
    public sealed class Texture2D : Texture
    {
        Color[] pixels;

        Texture2D() : this(1, 1) { }
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length < pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, pixels.Length);
        }

        public void Apply() { }
    }

    // A blank movie. The player makes them: new MovieTexture { name = ..., width = 1280, height = 720, duration = 10f }.
    // After Play it "plays" for its duration in real time.
    public sealed class MovieTexture : Texture
    {
        public AudioClip audioClip;
        public float duration;
        float startedAt = -1f;

        public bool isPlaying { get { return startedAt >= 0f && Time.realtimeSinceStartup - startedAt < duration; } }

        public void Play()
        {
            if (!isPlaying) startedAt = Time.realtimeSinceStartup;
        }
    }
}

// What the scene builders make objects with: plain GameObjects, components with their inspector values,
// prefabs (assets, never in the scene until instantiated) and blank placeholder art.
using System;
using UnityEngine;
using UnityEngine.StandIn;

namespace Player
{
    static class Build
    {
        public static GameObject Go(string name, Transform parent = null)
        {
            // Sets the parent only when one is given; with a null parent the new object is left
            // unparented.
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent;
            return go;
        }

        /// <summary>
        /// A null GameObject parent is turned into a null Transform, so it ends up in the
        /// unparented case above.
        /// </summary>
        public static GameObject Go(string name, GameObject parent) { return Go(name, parent == null ? null : parent.transform); }

        public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
        {
            // The optional setter runs right after AddComponent and before the component is
            // returned, so callers can fill inspector values inline.
            T c = go.AddComponent<T>();
            if (set != null) set(c);
            return c;
        }

        // A prefab: built outside the scene, only ever instantiated.
        public static Transform Prefab(string name, Action<GameObject> build)
        {
            // The try/finally pairs every BeginAsset with an EndAsset, even when the build
            // callback throws.
            Engine.BeginAsset();
            try
            {
                GameObject go = new GameObject(name);
                build(go);
                return go.transform;
            }
            finally { Engine.EndAsset(); }
        }

        /// <summary>
        /// A blank 4x4 texture whose only distinguishing value is its name.
        /// </summary>
        public static Texture2D Tex(string name) { return new Texture2D(4, 4) { name = name }; }

        /// <summary>
        /// Length defaults to one second when none is given.
        /// </summary>
        public static AudioClip Sound(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }

        public static GUIText Text(GameObject go, string text)
        {
            return Add<GUIText>(go, t => t.text = text);
        }

        public static GUITexture Picture(GameObject go, string texture)
        {
            // Each call makes a new texture through Tex, even when two pictures use the same name.
            return Add<GUITexture>(go, t => t.texture = Tex(texture));
        }

        public static AnimationClip Clip(Animation animation, string name, float length, WrapMode wrap = WrapMode.Default)
        {
            AnimationClip clip = new AnimationClip { name = name, length = length, wrapMode = wrap };
            // The clip is registered under its own name, so the clip's name and its key in the
            // Animation always match.
            animation.AddClip(clip, name);
            return clip;
        }
    }
}

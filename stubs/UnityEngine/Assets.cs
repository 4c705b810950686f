// Stand-in for the Unity engine (UnityEngine): asset types without content (TextAsset, AssetBundle), Resources and SystemInfo.
using System;

namespace UnityEngine
{
    public sealed class TextAsset : Object { }

    public sealed class AssetBundle : Object { }

    public static class Resources
    {
        // A blank placeholder of the type asked, named after the path's last part (there are no resource files).
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!typeof(Object).IsAssignableFrom(systemTypeInstance) || typeof(Component).IsAssignableFrom(systemTypeInstance)
                || systemTypeInstance == typeof(GameObject)) return null;
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return false; } }
    }
}

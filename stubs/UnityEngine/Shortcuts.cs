// Stand-in for the Unity engine (UnityEngine): the shortcut properties to an object's engine components.
namespace UnityEngine
{
    public partial class Component
    {
        public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }
        public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
        public Camera camera { get { return GetComponent(typeof(Camera)) as Camera; } }
        public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }
        public GUIText guiText { get { return GetComponent(typeof(GUIText)) as GUIText; } }
        public GUITexture guiTexture { get { return GetComponent(typeof(GUITexture)) as GUITexture; } }
        public NetworkView networkView { get { return GetComponent(typeof(NetworkView)) as NetworkView; } }
        public ParticleEmitter particleEmitter { get { return GetComponent(typeof(ParticleEmitter)) as ParticleEmitter; } }
        public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
        public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
    }

    public sealed partial class GameObject
    {
        public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }
        public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
        public Camera camera { get { return GetComponent(typeof(Camera)) as Camera; } }
        public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }
        public GUIText guiText { get { return GetComponent(typeof(GUIText)) as GUIText; } }
        public GUITexture guiTexture { get { return GetComponent(typeof(GUITexture)) as GUITexture; } }
        public NetworkView networkView { get { return GetComponent(typeof(NetworkView)) as NetworkView; } }
        public ParticleEmitter particleEmitter { get { return GetComponent(typeof(ParticleEmitter)) as ParticleEmitter; } }
        public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
        public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
    }
}

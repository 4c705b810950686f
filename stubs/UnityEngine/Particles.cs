// Stand-in for the Unity engine (UnityEngine): the legacy particle components ParticleEmitter,
// ParticleAnimator and ParticleRenderer. No particles are simulated; they keep the values set on them.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minEmission;
        public float maxEmission;
        public float minEnergy;
        public float maxEnergy;
        public Vector3 worldVelocity;
        public Vector3 rndVelocity;
    }

    public class ParticleAnimator : Component
    {
        public float sizeGrow;
    }

    public class ParticleRenderer : Renderer { }
}

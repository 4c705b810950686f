// Stand-in for the engine's Standard Assets particle script ParticleSpiralEffect
// (Assembly-CSharp-firstpass). In the engine it emits particles along a spiral while enabled.
// The stand-in draws no particles: MainTeleportation only switches it on and off (enabled).
using UnityEngine;

public class ParticleSpiralEffect : MonoBehaviour
{
}

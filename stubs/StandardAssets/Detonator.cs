// Stand-in for the explosion effect component of the engine add-on the explosion prefabs carry
// (Assembly-CSharp-firstpass). src never names the class; LogoLogic's InvokeLetDetonatorExplode
// suggests a "Detonator", so it is called that here. The bullets and the mine (PistolBullet,
// ShotgunBullet, IceBullet, Mine) instantiate an explosion prefab and send it "Explode" with a
// required receiver; LogoLogic sends "Explode" to every object. The stand-in shows no effect:
// an explosion goes off once and then removes its object, as a finished effect does.
using UnityEngine;

public class Detonator : MonoBehaviour
{
    // Seconds an explosion stays in the scene after it went off.
    const float Lifetime = 2f;

    bool exploded;

    public void Explode()
    {
        if (exploded)
            return;
        exploded = true;
        Destroy(gameObject, Lifetime);
    }
}

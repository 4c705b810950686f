// Stand-in for the engine's Standard Assets image effect MotionBlur (Assembly-CSharp-firstpass).
// A camera component whose blurAmount sets how much of the previous frames stays visible. The
// stand-in renders nothing, so it only keeps the value (LogoLogic, LogoLogicWeb set it).
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
    // How much of the previous frames stays in the picture, 0 (none) .. 0.92.
    public float blurAmount = 0.8f;
}

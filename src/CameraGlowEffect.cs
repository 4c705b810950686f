/*
 * The camera's glow image effect, added by CameraLogic to every camera. It draws the glow of the
 * objects in GlowCustomEffect.glowObjects: those on an active object, not hidden, with some
 * intensity. Each frame it sets GlowCustomEffect.isOnCamera to whether there is such an object; a
 * glow component that goes away clears it until the camera's next frame.
 */
using UnityEngine;

public class CameraGlowEffect : ImageEffectBase
{
	void Awake()
	{
		// added at run time, so no shader has been set in the inspector
		if (!shader)
			shader = Shader.Find("Hidden/GlowCompose");
	}
	
	void LateUpdate()
	{
		bool glowing = false;
		foreach (GlowObject glow in GlowCustomEffect.glowObjects)
		{
			if (glow.glowObject && glow.glowObject.active && !glow.isHide && glow.intensity > 0)
			{
				glowing = true;
				break;
			}
		}
		GlowCustomEffect.isOnCamera = glowing;
	}
}

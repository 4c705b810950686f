/*
 * Base for camera image effects. Start disables the component when the system or the shader cannot
 * run image effects, and the material property creates one hidden material from the shader on
 * first use, which OnDisable destroys.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour 
{
	/// Provides a shader property that is set in the inspector
	/// and a material instantiated from the shader
	public Shader shader;
	private Material m_Material;
	protected void Start() 
	{
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
	
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!shader || !shader.isSupported)
			enabled = false;
	}
	
	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material (shader);
				// These flags keep the runtime material out of the hierarchy and out of saved
				// scenes.
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	
	protected void OnDisable() {
		if( m_Material ) {
			// After this the field reads as null, so the getter builds a fresh material on its
			// next use.
			DestroyImmediate( m_Material );
		}
	}
}

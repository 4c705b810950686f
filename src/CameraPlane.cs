/*
 * Stretches this mesh over its camera's view. Awake registers the instance and takes the parent's
 * camera when none is set. SetScale sizes and places the plane.
 */
using UnityEngine;

[RequireComponent (typeof (MeshRenderer))]
[RequireComponent (typeof (MeshFilter))]
public class CameraPlane : MonoBehaviour
{
	public static CameraPlane Instance;
	public Camera cam;

	Vector2 size;

	void Awake ()
	{
		Instance = this;
		if (cam == null && transform.parent != null)
            cam = transform.parent.camera;

	}
	
	void SetScale ()
	{
		float aspect = (float) Screen.width / (float) Screen.height; 
		// Frustum height at distance d is 2·d·tan(fov/2), with d set here to twice the near plane.
		float height = Mathf.Tan (cam.fieldOfView * Mathf.Deg2Rad * 0.5f) * 2f * cam.nearClipPlane * 2f;
		transform.localPosition = new Vector3 (0f, 0f, 2f * cam.nearClipPlane);
		transform.localScale = new Vector3 (height * aspect, height, 1f);
	}
}

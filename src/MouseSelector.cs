/*
 * Keeps a selector placed over a world target on screen and passes mouse events on it to that
 * target. Setup arrives through message handlers for target, scale, offset, depth and camera.
 * Update then rescales the selector by how far the camera has moved, compared with the first
 * distance it measured, and projects the target's offset point into viewport coordinates. After
 * OnEndThisLevel the mouse handlers stop forwarding.
 */
using UnityEngine;

public class MouseSelector : MonoBehaviour
{
	
	private bool stopped;
	public Transform target;
	public float depth;
	public bool  bAppended  = true;
	public Vector3		offset3 = Vector3.zero;
	
	Transform	cameraTransform;
	
	private Vector3 origScale = Vector3.one;
	
	/// <summary>
	/// Negative until the first frame in which both target and camera are known; that first
	/// distance becomes the reference for scaling.
	/// </summary>
	private float origDistFac = -1;
	float currentDistFac;
	
	
	
	void OnCameraChanged ( Transform cameraTransform  )
	{
		this.cameraTransform = cameraTransform;
	}
	
	void Update ()
	{
		float width = Screen.width;
		float height = Screen.height;

		
		if ( target && cameraTransform != null && origDistFac < 0 )
		{
			
			origDistFac = Vector3.Distance ( target.position, cameraTransform.position );
			currentDistFac = origDistFac;
			
		}
		
		if ( origDistFac > 0 && target )
		{
			currentDistFac = Vector3.Distance ( target.position, cameraTransform.position );
		}

		// Size falls as the camera moves away: an original distance of 10 and a current one of 20
		// give half size. The x factor is also multiplied by height/width to correct for the
		// screen's aspect ratio.
		transform.localScale = new Vector3 ( (origDistFac/currentDistFac) * origScale.x * height/width, (origDistFac/currentDistFac) * origScale.y * 1, origScale.z * 1 );
		
		if ( target == null )
			return;
		
		Vector3 worldPos = target.TransformPoint ( offset3 );
		Vector3 screenPoint = Camera.main.WorldToViewportPoint ( worldPos );
		
		// x and y stay in the 0..1 viewport range and z becomes the configured depth, so the
		// position is in viewport space, not world space.
		screenPoint.z = depth;
		transform.position = screenPoint;
	}
		
	void OnSetTarget ( Transform target )
	{
		this.target = target;
	}
	
	void OnSetScale ( Vector2 scale )
	{
		Vector3 v;			
		
		v.x = scale.x;
		v.y = scale.y;
		v.z = 1;
		transform.localScale = v;
		
		// Kept as the base scale that Update's distance factor multiplies.
		origScale = v;

	}
	void OnSetOffset ( Vector3 offset3 )
	{
		this.offset3 = offset3;
	}
	
	void OnSetDepth ( float depth )
	{
		this.depth = depth;
	}
	
	void OnMouseOver ()
	{	
		
		if ( stopped == true )
		{
			return;
		}
		
		if ( target )
		{
			target.SendMessage ( "OnPlayerMouseOver", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnMouseExit ()
	{
		
		if ( stopped == true )
		{
			return;
		}
		
		if ( target )
		{
			target.SendMessage ( "OnPlayerMouseOverExit", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	void OnMouseDown ()
	{
		
		if ( stopped == true )
		{
			return;
		}
		
		if ( target )
		{
			target.SendMessage ( "OnPlayerMouseClickLeft", SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	void OnEndThisLevel ()
	{
		stopped = true;
	}
	

}

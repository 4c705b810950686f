/*
 * Spins its object about its own up axis at 55 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class PortalAnimation : MonoBehaviour
{
	float rotationSpeed = 55.0f;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.rotation *= Quaternion.AngleAxis(rotationSpeed * Time.deltaTime, Vector3.up);
	}
}

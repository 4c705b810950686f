/*
 * Saves the root robot's polymsh1 material on start and swaps in the oil response, then restores
 * the saved material when disabled.
 */
using UnityEngine;

public class OilResponse : MonoBehaviour
{
	public Material response;
	
	Material normal;
	Transform robotMesh;
	
	// Use this for initialization
	void Start ()
	{
		robotMesh = transform.root.Find( "polymsh1" );
		normal = robotMesh.gameObject.renderer.material;
		robotMesh.gameObject.renderer.material = response;
	}
	
	void OnEnable ()
	{
		if (robotMesh != null)
			robotMesh.gameObject.renderer.material = response;
	}
	
	void OnDisable ()
	{
		robotMesh.gameObject.renderer.material = normal;
	}
}

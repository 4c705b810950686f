/*
 * While enabled, replaces the root robot's polymsh1 material with the ice response, and puts the
 * material saved in Start back on disable.
 */
using UnityEngine;

public class IceResponse : MonoBehaviour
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

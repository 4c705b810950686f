/*
 * On start, copies the texture of the root robot's polymsh1 material onto the response material,
 * then puts the response material on that mesh.
 */
using UnityEngine;

public class EnergyResponse : MonoBehaviour
{
	public Material response;
	
	Material normal;
	Transform robotMesh;
	
	// Use this for initialization
	void Start ()
	{
		robotMesh = transform.root.Find( "polymsh1" );	
		normal = robotMesh.gameObject.renderer.material;
		response.mainTexture = normal.mainTexture;
		robotMesh.gameObject.renderer.material = response;
	}
}

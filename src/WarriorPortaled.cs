/*
 * Hides a robot while it passes through a portal and shows it again afterwards. When portalIn is
 * set, the robot moves to the ignore-raycast layer and all child renderers are disabled. The
 * server then sends the portal-out RPC after visibleAfterTime, which restores the robot layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarriorPortaled : MonoBehaviour
{   
	
	//======================================================================
	// Variables
	//======================================================================
	
	private const int robotLayer = 11;
	private const int ignoreRaycastLayer = 2;
	
	private Component[] comps;

	private float visibleAfterTime = 0.75f;
	
	private List<Component> invComps = new List<Component>();
	
	
	//======================================================================
	// Network functionalities
	//======================================================================
	
	
	private void Start() 
	{		
		// Includes inactive renderers, so hidden children are also handled.
		comps = GetComponentsInChildren( typeof( Renderer ) , true );
	}	

	private void OnPortaled( bool portalIn )
	{
		if( portalIn )
		{
			gameObject.layer = ignoreRaycastLayer;
			
			foreach( Renderer rendererChild in comps )
			{
				// Renderers that were already disabled are remembered so portal-out does not
				// switch them on.
				if( !rendererChild.enabled ){
					invComps.Add( rendererChild );
				}
				rendererChild.enabled = false;
			}
			
			if( Network.isServer ){ 
				Invoke( "InvokeOnPortaledOut" , visibleAfterTime );
			}
		}
		else 
		{
			gameObject.layer = robotLayer;
			
			foreach( Renderer rendererChild in comps )
			{
				bool f = true;
				for( int i = 0; i < invComps.Count; i ++ ){
					if( invComps[i] == rendererChild ){
						f = false;
						
					}
				}
				if( f ){
					rendererChild.enabled = true;
				}
			}
		}
	}
	
	private void OnSetPortalTime( float time )
	{
		visibleAfterTime = time;
	}
	
	
	
	private void InvokeOnPortaledOut()
	{
		networkView.RPC( "RPCPortaled" , RPCMode.All , false );
	}
	
	private void OnDead()
	{
		Destroy(this);
	}
}

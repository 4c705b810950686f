/*
 * On the server, a warrior leaving this trigger tells the source portal to clear its occupant and
 * release any waiting robot.
 */
using UnityEngine;

public class PortalTrigger : MonoBehaviour 
{	
	
	public Transform portalFrom;
	
	void OnTriggerExit (Collider other) 
	{
		if ( Network.isServer == false )
		{
			return;
		}
		
		if ( other.tag != "Warrior_Team" && other.tag != "Warrior_Opponent")
		{
			return;
		}

		portalFrom.SendMessage ( "OnResetWait" );

	}
	
	
}

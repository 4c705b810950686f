/*
 * Receives the robot's networked RPCs and relays each one as a message to the other components on
 * the same object, using SendMessage, or BroadcastMessage where children should react too.
 * DontRequireReceiver means an RPC with no matching handler does nothing. Server code, such as
 * WarriorOnHitLogic, sends these RPCs with RPCMode.All so every peer applies the same change.
 * Timed stop RPCs schedule their matching resume with Invoke, while a negative duration blocks
 * until the explicit resume RPC. The component keeps the team number it last received and removes
 * itself shortly after the robot dies.
 */
using UnityEngine;

public class WarriorNetwork : MonoBehaviour 
{
	//======================================================================
	// Variables
	//======================================================================
	
	private bool movementBlocked;
	/// <summary>
	/// This flag, movementBlocked above and lookingBlocked below are set only by a stop RPC with a
	/// negative duration, and the matching resume RPC acts only while its flag is set, then clears
	/// it. A timed stop never touches them.
	/// </summary>
	private bool standOffBlocked;
	private bool lookingBlocked;
	/// <summary>
	/// Stays -1 until OnSetTeam arrives, and serves both as the team credited in
	/// RPCOpponentsBaseReached and as the previous team reported by RPCChangeTeam.
	/// </summary>
	public int teamNumber = -1;
	/// <summary>
	/// Scale captured at Awake, which RPCSetInitialTransform restores after a conversion has
	/// changed the robot.
	/// </summary>
	private Vector3 initialScale = Vector3.one;
	

	//======================================================================
	// Network functionalities
	//======================================================================
	
	private void Awake() 
	{
		networkView.group = 31;
		// Read in Awake, before anything else runs, so the restore target is the spawned scale and
		// not a later modified one.
		initialScale = transform.localScale;
	}
	
	private void OnSetTeam(int teamNumber) 
	{
		this.teamNumber = teamNumber;
	}
	
	private void OnDead()
	{
		// Removes only this component after 0.5 s, not the game object.
		Destroy(this,0.5f);
	}
	
	[RPC]
	private void RPCSetRobotType(int iRobotID)
	{
		SendMessage( "OnSetRobotType" , iRobotID , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetUpgradeType(int upgradeType)
	{
		SendMessage( "OnSetUpgradeType" , upgradeType , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCOpponentsBaseReached()
	{
		// Credits the robot's own team with a passed portal. If no player is registered for
		// teamNumber, the count is skipped but the robot is still removed.
		PlayerInfo player = GameLogic.GetInstance().GetPlayer( teamNumber );
		if( player != null )
			player.portalPassed ++;
		
		// The status circle is dropped first, then the robot's destruction is requested.
		SendMessage( "OnDestroyStatusCircle" , SendMessageOptions.DontRequireReceiver );
		SendMessage( "InvokeDestroyRobot" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetHealth(float health) 
	{
		// BroadcastMessage also reaches child objects, so every health display or handler in the
		// hierarchy receives the value.
		BroadcastMessage("OnSetHealth", health , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetShield(float shieldPower) 
	{
		BroadcastMessage( "OnSetShield" , shieldPower , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetInitialTransform() 
	{
		transform.localScale = initialScale;
	}
	
	[RPC]
	private void RPCStopWalking(float duration) 
	{
		// A negative duration blocks walking until RPCResumeWalking. A duration of zero or more
		// resumes automatically through InvokeResumeWalking.
		if(duration < 0f)
		{
			movementBlocked = true;
		}
		else 
		{
			// Cancelling the pending resume makes the newest duration win. For example, a 2 s stop
			// followed 1 s later by a 0.5 s stop resumes 1.5 s after the first.
			if ( IsInvoking( "InvokeResumeWalking" ) )
				CancelInvoke( "InvokeResumeWalking" );
			
			Invoke( "InvokeResumeWalking" , duration );
		}
		SendMessage( "OnStopWalking" , SendMessageOptions.DontRequireReceiver );
	}
	
	private void InvokeResumeWalking() 
	{
		SendMessage( "OnResumeWalking" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCResumeWalking() 
	{
		// Ignored unless a blocking stop is in effect, so it cannot cut short a timed stop.
		if( !movementBlocked ){
			return;
		}
		
		InvokeResumeWalking();
		
		movementBlocked = false;
	}
	
	[RPC]
	private void RPCWalk(Vector3 currentPosition , Vector3 nextPosition) 
	{
		// Snaps to the sender's current position before handing on the next target, which keeps
		// peers from drifting apart.
		transform.position = currentPosition;
		
		SendMessage( "OnWalk" , nextPosition , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetPosition(Vector3 newPosition) 
	{
		transform.position = newPosition;
	}
	
	[RPC]
	private void RPCSetForwardVector(Vector3 forward) 
	{
		transform.forward = forward;
	}
	
	[RPC]
	private void RPCSetWalkSpeed(float walkSpeed)
	{
		SendMessage( "OnSetWalkSpeed" , walkSpeed , SendMessageOptions.DontRequireReceiver );
	}
	
	
	[RPC]
	private void RPCStopStandOff(float duration) 
	{
		if( duration < 0f ){ 
			standOffBlocked = true; 
		}
		else 
		{	
			if ( IsInvoking( "InvokeResumeStandOff" ) )
				CancelInvoke( "InvokeResumeStandOff" );
			
			Invoke( "InvokeResumeStandOff" , duration );
		}
		
		SendMessage( "OnStopStandOff" , SendMessageOptions.DontRequireReceiver );
	}
	
	private void InvokeResumeStandOff() 
	{
		SendMessage( "OnResumeStandOff" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCResumeStandOff() 
	{
		if( !standOffBlocked ){
			return;
		}

		InvokeResumeStandOff();

		standOffBlocked = false;
	}
	
	[RPC]
	private void RPCStopAttack() 
	{
		SendMessage( "OnStopAttack" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCAttack(NetworkViewID viewID) 
	{
		// RPCs carry a NetworkViewID rather than an object reference, so the target is looked up
		// locally and its transform passed on.
		NetworkView targetNetworkView = NetworkView.Find( viewID );
		
		SendMessage( "OnAttack" , targetNetworkView.transform , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCStopAttacking(float duration) 
	{	
		// Unlike walking, standing off and looking, this stop has no blocking branch, so it always
		// schedules a resume after the given duration.
		if ( IsInvoking( "InvokeResumeAttacking" ) )
			CancelInvoke( "InvokeResumeAttacking" );
		
		Invoke( "InvokeResumeAttacking" , duration );

		SendMessage( "OnStopAttacking" , SendMessageOptions.DontRequireReceiver );
		// Also ends any attack in progress, not just further attacks.
		SendMessage( "OnStopAttack" , SendMessageOptions.DontRequireReceiver );
	}
	
	private void InvokeResumeAttacking() 
	{
		SendMessage( "OnResumeAttacking" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCDeactivateAttacking() 
	{
		SendMessage( "OnDeactivateAttack" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCStopAnimation(float duration) 
	{	
		if ( IsInvoking( "InvokeResumeAnimation" ) )
			CancelInvoke( "InvokeResumeAnimation" );
		
		// Any earlier scheduled resume is replaced, so the animation restarts only after the most
		// recent duration.
		Invoke( "InvokeResumeAnimation" , duration );

		SendMessage( "OnStopAnimation" , SendMessageOptions.DontRequireReceiver );
	}
	
	private void InvokeResumeAnimation() 
	{
		SendMessage( "OnResumeAnimation" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetAnimation(string strAnimation) 
	{
		SendMessage( "OnSetAnimation" , strAnimation , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCResetAnimation() 
	{
		SendMessage( "OnResetAnimation" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCStopLooking(float duration) 
	{	
		if( duration < 0f ){ 
			lookingBlocked = true; 
		}
		else 
		{	
			if ( IsInvoking( "InvokeResumeLooking" ) )
				CancelInvoke( "InvokeResumeLooking" );
			
			Invoke( "InvokeResumeLooking" , duration );
		}
		SendMessage( "OnStopLooking" , SendMessageOptions.DontRequireReceiver );
	}
	
	private void InvokeResumeLooking() 
	{
		SendMessage( "OnResumeLooking" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCResumeLooking() 
	{
		if( !lookingBlocked ){
			return;
		}

		InvokeResumeLooking();

		lookingBlocked = false;
	}
	
	[RPC]
	private void RPCSetNullLookTarget() 
	{
		SendMessage( "OnSetNullLookTarget" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetReadyToFly() 
	{
		SendMessage( "OnSetReadyToFly" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCSetReadyFlown() 
	{
		SendMessage( "OnSetReadyFlown" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCChangeTeam( int teamNumber )
	{
		// Order matters: OnChangedTeam receives the old team while this.teamNumber still holds it,
		// and OnSetTeam then updates this component and every other receiver to the new team.
		BroadcastMessage( "OnChangedTeam" , this.teamNumber , SendMessageOptions.DontRequireReceiver );
		BroadcastMessage( "OnSetTeam" , teamNumber , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCTransportRobot( NetworkViewID viewID ) 
	{
		// The robot to be carried is resolved from its view ID on each peer and passed on as a
		// game object.
		NetworkView bonusRobotNetworkView = NetworkView.Find( viewID );
		
		SendMessage( "OnStartToTransportRobot" , bonusRobotNetworkView.gameObject , SendMessageOptions.DontRequireReceiver );
	}

	[RPC]
	private void RPCPortaled( bool portalIn ) 
	{
		BroadcastMessage( "OnPortaled" , portalIn , SendMessageOptions.DontRequireReceiver );
	}	

	[RPC]
	private void RPCSetPortalTime( float time )
	{
		SendMessage( "OnSetPortalTime" , time , SendMessageOptions.DontRequireReceiver );
	}	
	
	[RPC]
	private void RPCDead() 
	{
		SendMessage( "OnDead" , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCDestroyResponse( int responseIndex ) 
	{
		SendMessage( "OnDestroyResponse", responseIndex  , SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCCreateResponseIce( float iceTime ) 
	{
		SendMessage( "OnIceResponse", iceTime, SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCCreateResponseFlame( float flameTime ) 
	{
		SendMessage( "OnFlameResponse", flameTime, SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCCreateResponseOil( float oilBrakeTime ) 
	{
		SendMessage( "OnOilResponse", oilBrakeTime, SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCCreateResponseEnergy() 
	{
		SendMessage( "OnEnergyResponse", SendMessageOptions.DontRequireReceiver );
	}
	
	[RPC]
	private void RPCCreateResponseEMP( float enemyKOTime ) 
	{
		SendMessage( "OnEMPResponse", enemyKOTime, SendMessageOptions.DontRequireReceiver );
	}
}

/*
 * Applies incoming hits to a robot on the server and turns them into health, shield, status and
 * movement changes, sending each change to all peers through WarriorNetwork RPCs. OnHit applies
 * shield and health damage first, then a per-weapon effect: EMP, ice and flame stun for a set
 * time, ice and flame cancel each other, a laser shatters an iced robot, oil slows it and speeds
 * up flame damage, converters switch its team and energy bots shield it. Invoke timers undo the
 * timed effects. FixedUpdate handles trampling an EMPed robot, drops energy bots whose shooter is
 * gone, cancels conversion while a FlyRobot rises and sends the death RPC once. Clients only
 * mirror health and shield through OnSetHealth and OnSetShield.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarriorOnHitLogic : MonoBehaviour 
{
	//======================================================================
	// Variables
	//======================================================================
	
	private const int cResponseFlameID = 0;		
	private const int cResponseIceID = 1;		
	private const int cResponseEMPID = 2;		
	private const int cResponseOilID = 3;		
	private const int cResponseLaserID = 4;		
	private const int cResponseEnergyID = 5;

	public float health = 100f;
	/// <summary>
	/// Health taken from an EMPed robot each time this robot tramples it in FixedUpdate.
	/// </summary>
	private float healthDecreaseIfEMPed = 4.9f;
	private float radiusEMPRobotsDestroyMe = 2.5f;
	/// <summary>
	/// Minimum seconds between tramples, also used to time the trample animation.
	/// </summary>
	private float timeEMPedIntervall = 0.75f; 
	
	private bool dead = false;
	public float shieldPower = 0f;
	private int robotLayerMask = 2048;
	private int teamNumberWhoHitMeLast = -1;
	private int teamNumber = -1;
	/// <summary>
	/// Ensures FixedUpdate sends RPCDead only once after health reaches zero.
	/// </summary>
	private bool sendDead = false;
	private bool setStat = false;
	private bool stopped = false;
	private float timeEMPedDestroy = 0f;

	public bool bFlamed = false;
	public bool bIced = false;
	public bool bEMPed = false;
	
	private float cFlamed = 1f;
	/// <summary>
	/// Count of active oil hits, starting at 1. Walk speed is tmpRobotSpeed divided by it, so two
	/// overlapping oil hits on a speed of 3 give 1.
	/// </summary>
	private float cOiled = 1f;
	private float cIced = 1f;
	private float cEMPed = 1f;
	
	public bool bCanBeIced = true;
	public bool bCanBeFlamed = true;
	public bool bCanBeLasered = true;
	public bool bCanBeEMPed = true;

	/// <summary>
	/// Highest walk speed seen so far, used as the restore value after slowing.
	/// </summary>
	private float tmpRobotSpeed = -1f;
	private float firstDamageAfterTimeOF = 0.5f;
	/// <summary>
	/// Seconds between flame damage ticks on an oiled robot before dividing by cOiled. With cOiled
	/// at 2, a tick lands every 1 s after an initial 0.5 s, each one taking 5 health.
	/// </summary>
	private float ratePerTimeOF = 2f;
	private float damagePerTimeOF = 5f;
	
	
	/// <summary>
	/// Converter hits received since the last conversion. The first entry decides the new team.
	/// </summary>
	private List<AttackTarget> convertBots = new List<AttackTarget>();
	private int convertedTeamNumber = -1;
	private Vector3 convertedNextPosition = Vector3.zero;
	private Vector3 convertedNewPosition = Vector3.zero;
	private Vector3 convertedNewForward = Vector3.one;
	private float timeLastConverterAttack = 0f;
	/// <summary>
	/// Floor for a single converter's conversion time. It is not applied when several converters
	/// are attacking.
	/// </summary>
	private float minTimeToConvert = 1.5f;
	private bool canConverterConvertConverter = false;
	private bool canConverterConvertFlybot = false;
	private bool freezeSpyIfSpyDown = false;
	private bool freezeFlyIfFlyUp = false;
	private bool empSpyIfSpyDown = false;
	private bool empFlyIfFlyUp = false;

	
	/// <summary>
	/// Same-team energy bots currently shielding this robot. The shield is the sum of their
	/// shieldPower.
	/// </summary>
	private List<AttackTarget> energyBots = new List<AttackTarget>();
	private bool needEnergyUpdate = false;
	
	
	//======================================================================
	// Network functionalities
	//======================================================================
	
	private void OnSetTeam(int teamNumber)
	{
		this.teamNumber = teamNumber;
	}
	
	
	private void OnSetWalkSpeed(float walkSpeed) 
	{
		// RPCSetWalkSpeed comes back here through WarriorNetwork's SendMessage, so slowed speeds
		// also arrive. Keeping only the maximum stops a value of 1.5 from replacing a base speed
		// of 3.
		if( tmpRobotSpeed < walkSpeed ){
			tmpRobotSpeed = walkSpeed;
		}
	}
	
	private void OnHit(AttackTarget hit) 
	{
		// Hits are decided only on the server. Clients learn the results through the RPCs.
		if( !Network.isServer ){
			return;
		}
        
		if( dead ){
			return;
		}

		teamNumberWhoHitMeLast = hit.teamNumber;
		float cleanedHitDamage = hit.damage;
		
		// Shield absorbs damage before health. For a 30 damage hit on a shield of 10, 20 reaches
		// health and the shield falls to -20, sent as 0. For a 5 damage hit on a shield of 10,
		// nothing reaches health and the shield drops to 5.
		if(shieldPower > 0f)
		{
			cleanedHitDamage -= shieldPower;
			shieldPower -= hit.damage;
			
			networkView.RPC( "RPCSetShield" , RPCMode.All , ( shieldPower < 0 ) ? 0f : shieldPower );
		}
		
		
		if( cleanedHitDamage < 0f ){ 
			cleanedHitDamage = 0f;
		}
		
		if( cleanedHitDamage >= 0f )
		{
			health -= cleanedHitDamage;
			networkView.RPC( "RPCSetHealth" , RPCMode.All , health );
		}
		
		// A robot with no health left gets no weapon effects. FixedUpdate sends its death.
		if( health <= 0f ){
			return;
		}
		
		if( hit.weapon == EquipType.Normal )
		{
		}
		if( hit.weapon == EquipType.Shotgun  )
		{
		}
		if( hit.weapon == EquipType.EMP )
		{
			if( !bCanBeEMPed ){ 
				return;
			}
			
			// A robot that is trampling cannot be EMPed. A SpyRobot going down or a FlyRobot going
			// up is also exempt unless the matching flag allows it.
			if( animation.IsPlaying("Trample") ){ 
				return;
			}
			
			
			if( !empSpyIfSpyDown && gameObject.name == "SpyRobot(Clone)" && animation.IsPlaying( "SpyDown" ) ){ 
				return;
			}
		
			if( !empFlyIfFlyUp && gameObject.name == "FlyRobot(Clone)" && animation.IsPlaying( "FlyUp" ) ){ 
				return;
			}
			
			
			bEMPed = true;
			
			// Rescheduling the reset makes a repeated EMP extend the stun to the latest hit's
			// enemyKOTime instead of ending early.
			if( IsInvoking( "InvokeResetEMPed" ) )
				CancelInvoke( "InvokeResetEMPed" );
			
			Invoke( "InvokeResetEMPed" , hit.enemyKOTime );
				
			networkView.RPC( "RPCSetAnimation" , RPCMode.All , "EMPResponse" );	
			networkView.RPC( "RPCStopAttacking" , RPCMode.All , hit.enemyKOTime );
			networkView.RPC( "RPCStopLooking" , RPCMode.All , hit.enemyKOTime );	
			// Each activity stops for enemyKOTime and resumes through WarriorNetwork's timers,
			// while InvokeResetAnimation restores the Walk animation after the same delay.
			networkView.RPC( "RPCStopWalking" , RPCMode.All , hit.enemyKOTime );	
			networkView.RPC( "RPCStopStandOff" , RPCMode.All , hit.enemyKOTime );
			
			if ( IsInvoking( "InvokeResetAnimation" ) )
				CancelInvoke( "InvokeResetAnimation" );
			
			Invoke( "InvokeResetAnimation" , hit.enemyKOTime );
			networkView.RPC( "RPCCreateResponseEMP" , RPCMode.All , hit.enemyKOTime );
		}
		if( hit.weapon == EquipType.Flame )
		{
			if( !bCanBeFlamed ){ 
				return;
			}	
			
			bFlamed = true;
			
			if( IsInvoking( "InvokeResetFlamed" ) )
				CancelInvoke( "InvokeResetFlamed" );
			
			Invoke( "InvokeResetFlamed" , hit.flameTime );
				
			// Flame on an iced robot thaws it. Activities pause for 0.1 s, the ice effect is
			// removed, and flaming is disabled for 1 s.
			if( bIced )
			{	
				bIced = false;
				
				networkView.RPC( "RPCStopAnimation" , RPCMode.All , 0.1f );	
				networkView.RPC( "RPCStopAttacking" , RPCMode.All , 0.1f );	
				networkView.RPC( "RPCStopLooking" , RPCMode.All , 0.1f );	
				networkView.RPC( "RPCStopWalking" , RPCMode.All , 0.1f );	
				networkView.RPC( "RPCStopStandOff" , RPCMode.All , 0.1f );
	
				bCanBeFlamed = false;
				Invoke( "InvokeResetCanBeFlamed" , 1f );
					
				networkView.RPC( "RPCDestroyResponse" , RPCMode.All , cResponseIceID );					
			}
			else if( cOiled > 1 )
			{
				// Only one repeating tick runs at a time. Its rate is fixed by cOiled at the
				// moment it starts, and InvokeResetFlamed stops it.
				if( !IsInvoking( "InvokeRepeatedReduceHealth" ) )
					InvokeRepeating( "InvokeRepeatedReduceHealth" , firstDamageAfterTimeOF , ratePerTimeOF / cOiled );
				
				networkView.RPC( "RPCCreateResponseFlame" , RPCMode.All , hit.flameTime );
			}
		}
		if( hit.weapon == EquipType.Ice )
		{
			if( !bCanBeIced ){ 
				return;
			}	
			
			if( !freezeSpyIfSpyDown && gameObject.name == "SpyRobot(Clone)" && animation.IsPlaying( "SpyDown" ) ){ 
				return;
			}
		
			if( !freezeFlyIfFlyUp && gameObject.name == "FlyRobot(Clone)" && animation.IsPlaying( "FlyUp" ) ){ 
				return;
			}
			
			
			bIced = true;
			
			if( IsInvoking( "InvokeResetIced" ) )
				CancelInvoke( "InvokeResetIced" );
			
			Invoke( "InvokeResetIced" , hit.iceTime );
			
			// Ice on a burning robot only puts the fire out and blocks icing for 1 s, without
			// freezing it.
			if( bFlamed )
			{
				bFlamed = false;
				bCanBeIced = false;
				Invoke( "InvokeResetCanBeIced" , 1f );

				networkView.RPC( "RPCDestroyResponse" , RPCMode.All , cResponseFlameID );					
			}
			else 
			{
				// Otherwise the robot freezes completely for iceTime.
				networkView.RPC( "RPCStopAnimation" , RPCMode.All , hit.iceTime );	
				networkView.RPC( "RPCStopAttacking" , RPCMode.All , hit.iceTime );	
				networkView.RPC( "RPCStopLooking" , RPCMode.All , hit.iceTime );	
				networkView.RPC( "RPCStopWalking" , RPCMode.All , hit.iceTime );	
				networkView.RPC( "RPCStopStandOff" , RPCMode.All , hit.iceTime );

				networkView.RPC( "RPCCreateResponseIce" , RPCMode.All , hit.iceTime );
			}
		}
		
		
		if( hit.weapon == EquipType.Laser )
		{
			// A laser kills only an iced robot. Beyond that it does just the shield and health
			// damage above.
			if( bIced ){
				networkView.RPC( "RPCDead" , RPCMode.All );
			}
		}
		if( hit.weapon == EquipType.Oil )
		{
			// Each oil hit adds its own decrement after oilBrakeTime, so overlapping hits slow the
			// robot further and wear off one by one.
			cOiled ++;
			
			networkView.RPC( "RPCSetWalkSpeed" , RPCMode.All , tmpRobotSpeed / cOiled );
		
			if( IsInvoking( "InvokeResetWalkSpeed" ) )
				CancelInvoke( "InvokeResetWalkSpeed" );
			
			Invoke( "InvokeResetWalkSpeed" , hit.oilBrakeTime );
			Invoke( "InvokeDescreaseOilCounter" , hit.oilBrakeTime );
			
			networkView.RPC( "RPCCreateResponseOil" , RPCMode.All , hit.oilBrakeTime );
		}
		if( hit.weapon == EquipType.Converter )
		{
			// A converter robot resists conversion unless canConverterConvertConverter is set.
			if( !canConverterConvertConverter && gameObject.name == "ConverterRobot(Clone)" ){ 
				return;
			}
			
			convertBots.Add( hit );
			
			
			// A single converter needs oppositeTime, raised to at least 1.5 s. With oppositeTime
			// at 4, conversion starts after 4 s.
			int divisor = ( convertBots.Count <= 1 ) ? 1 : convertBots.Count;
			float timeToConvert = hit.oppositeTime / divisor;

			timeToConvert = ( timeToConvert > minTimeToConvert ) ? timeToConvert : minTimeToConvert;
			
			if( convertBots.Count > 1 )
			{
				// With several converters, the pending conversion is replaced by one due after the
				// time since the previous converter hit divided by their count. Two converters,
				// the second hitting 1 s after the first, convert after 0.5 s.
				timeToConvert = ( Time.time - timeLastConverterAttack ) / convertBots.Count;
				
				
				if( IsInvoking( "InvokePrepareChangeTeam" ) )
					CancelInvoke( "InvokePrepareChangeTeam" );
			}
			
			if( !IsInvoking( "InvokePrepareChangeTeam" ) )
				Invoke( "InvokePrepareChangeTeam" , timeToConvert );

			timeLastConverterAttack = Time.time;
		}
		
		if( hit.weapon == EquipType.Mine  )
		{
		}
		if( hit.weapon == EquipType.Recycler  )
		{
		}
		
		if( hit.weapon == EquipType.Energy )
		{
			// Only same-team energy hits count. An isAttack hit adds a shielding bot and any other
			// hit removes it, and the first bot added creates the energy effect while the last one
			// removed destroys it.
			if( hit.teamNumber == teamNumber ) 
			{
				if( hit.isAttack )
				{
					energyBots.Add( hit );						
					
					if( energyBots.Count == 1 ){
						networkView.RPC( "RPCCreateResponseEnergy" , RPCMode.All );
					}
				}
				else
				{
					energyBots.Remove( hit );

					if( energyBots.Count == 0 ){
						networkView.RPC( "RPCDestroyResponse" , RPCMode.All , cResponseEnergyID );					
					}
				}
				
				float allShieldsPower = 0f;
				foreach( AttackTarget attackTarget in energyBots )
				{
					allShieldsPower += attackTarget.shieldPower;
				}
				
				networkView.RPC( "RPCSetShield" , RPCMode.All , allShieldsPower );
			}
		}
		
		if( hit.weapon == EquipType.Fly )
		{
		}
		
		if( hit.weapon == EquipType.Spy )
		{
		}
    }
	
	
	
	
	private void FixedUpdate() 
	{
		if( !Network.isServer ){
			return;
		}
		
		if( dead ){
			return;
		}
		
		if( stopped ){
			return;
		}
		
		// Requires a WarriorStandOff on the same object. Its EMPedRobot is the EMPed robot this
		// one should trample.
		WarriorStandOff warriorStandOff = (WarriorStandOff)GetComponent( typeof( WarriorStandOff ) );
		
		Transform empedRobotTransform = warriorStandOff.EMPedRobot;
		
		if( empedRobotTransform != null )
		{
			// Trampling waits until at least 0.75 s has passed since the last one and happens only
			// while walking. Attacking stops for 0.65 s and Walk resumes after 0.7 s.
			if( ( Time.time - timeEMPedDestroy > timeEMPedIntervall ) && animation.IsPlaying( "Walk" ) )
			{
				timeEMPedDestroy = Time.time;
				
				networkView.RPC( "RPCSetAnimation" , RPCMode.All , "Trample" );	
				networkView.RPC( "RPCStopAttacking" , RPCMode.All , timeEMPedIntervall - 0.1f );
				
				Invoke( "InvokeWalkNormalAfterEMPedRobot" , timeEMPedIntervall - 0.05f );
			
				WarriorOnHitLogic warriorOnHitLogic = (WarriorOnHitLogic)empedRobotTransform.gameObject.GetComponent( typeof( WarriorOnHitLogic ) );
				
				if( warriorOnHitLogic != null ){
					float enemyRobotNewHealth = warriorOnHitLogic.health - healthDecreaseIfEMPed;
					// The damage is sent through the EMPed robot's own network view, so its health
					// updates on every peer.
					empedRobotTransform.networkView.RPC( "RPCSetHealth" , RPCMode.All , enemyRobotNewHealth );	
				}
				warriorStandOff.EMPedRobot = null;
			}
		}
		
		// Energy bots whose shooter has been destroyed are dropped, and the shield is then
		// recalculated.
		for( int i = 0; i < energyBots.Count; i ++ )
		{
			AttackTarget aTarget = energyBots[i];
			
			if( aTarget.shooter == null ){
				energyBots.Remove( aTarget );
				needEnergyUpdate = true;
			}
		}
		
		if( needEnergyUpdate )
		{
			BroadcastMessage( "OnResetMaxHealth" , RPCMode.Others );
			
			float allShieldsPower = 0f;
			foreach( AttackTarget attackTarget in energyBots )
			{
				allShieldsPower += attackTarget.shieldPower;
			}
				
			networkView.RPC( "RPCSetShield" , RPCMode.All , allShieldsPower );
			
			if( energyBots.Count == 0 ){
				networkView.RPC( "RPCDestroyResponse" , RPCMode.All , cResponseEnergyID );					
			}
				
			needEnergyUpdate = false;
		}
		
		
		
		
		// While a FlyRobot is flying up, any pending conversion is cancelled.
		if( gameObject.name == "FlyRobot(Clone)" && animation.IsPlaying( "FlyUp" ) ) {
			if( IsInvoking( "InvokePrepareChangeTeam" ) )
				CancelInvoke( "InvokePrepareChangeTeam" );
			
			if( IsInvoking( "InvokeChangeTeam" ) )
				CancelInvoke( "InvokeChangeTeam" );
		}
		
		
		if(health <= 0f && sendDead == false )
		{
			networkView.RPC("RPCDead",RPCMode.All);
		
			sendDead = true;
		}
	}
	
	
	private void OnLightningSpecialDestroy()
	{
		if( !Network.isServer ){
			return;
		}
        
		if( dead ){
			return;
		}
		
		// Kills the robot at once, whatever its health. sendDead keeps FixedUpdate from sending a
		// second RPCDead.
		networkView.RPC("RPCDead",RPCMode.All);
		
		sendDead = true;
	}

	
	private void OnSetHealth(float health) 
	{
		this.health = health;
	}
	
	private void OnSetShield(float shieldPower) 
	{
		this.shieldPower = shieldPower;
	}
	
	private void OnDead()
	{
		// Marks the robot dead so OnHit and FixedUpdate stop, clears the hit lists, and removes
		// this component after 0.4 s.
		dead = true;
		convertBots.Clear();
		energyBots.Clear();
		
		Destroy(this, 0.4f);
	}
	
	private void OnStopOnHitLogic()
	{
		stopped = true;
	}
	
	private void OnSetReadyToFly() 
	{
		// A robot getting ready to fly loses its energy shields, which FixedUpdate then
		// recalculates, and any pending conversion is cancelled.
		energyBots.Clear();
		needEnergyUpdate = true;

		if( IsInvoking( "InvokePrepareChangeTeam" ) )
			CancelInvoke( "InvokePrepareChangeTeam" );
		
		if( IsInvoking( "InvokeChangeTeam" ) )
			CancelInvoke( "InvokeChangeTeam" );
	}
	
	private void InvokeResetIced() 
	{
		bIced = false;
	}
	
	private void InvokeResetEMPed() 
	{
		bEMPed = false;
	}
	
	private void InvokeResetFlamed()
	{
		bFlamed = false;
		CancelInvoke( "InvokeRepeatedReduceHealth" );
	}
	
	private void InvokeResetCanBeIced()
	{
		bCanBeIced = true;
	}
	
	private void InvokeResetCanBeFlamed()
	{
		bCanBeFlamed = true;
	}
	
	private void InvokeResetAnimation()
	{
		networkView.RPC("RPCSetAnimation",RPCMode.All,"Walk");	
	}
	
	private void InvokeResetWalkSpeed()
	{
		networkView.RPC( "RPCSetWalkSpeed" , RPCMode.All , tmpRobotSpeed );	
	}
	
	private void InvokeRepeatedReduceHealth()
	{
		health -= damagePerTimeOF;

		networkView.RPC("RPCSetHealth",RPCMode.All,health);
	}
	
	private void InvokeWalkNormalAfterEMPedRobot()
	{
		networkView.RPC("RPCSetAnimation",RPCMode.All,"Walk");
	}
	
	private void InvokePrepareChangeTeam()
	{		
		if( convertBots.Count == 0 ){
			return;
		}
		
		
		WarriorSpecialBase warriorSpecialBase = (WarriorSpecialBase)GetComponent( typeof( WarriorSpecialBase ) );

		// Does nothing if WarriorSpecialBase reports the robot dead. That component must be
		// present.
		if ( warriorSpecialBase.dead ){ 
			return;
		}
		
		
		networkView.RPC( "RPCStopAttack" , RPCMode.All  );
		// A duration of -1 blocks walking and standing off until the resume RPCs sent by
		// InvokeChangeTeam.
		networkView.RPC( "RPCStopWalking" , RPCMode.All , -1f );
		networkView.RPC( "RPCStopStandOff" , RPCMode.All , -1f );
		networkView.RPC( "RPCSetAnimation" , RPCMode.All , "Converted" );
		
		// The team switch follows 0.5 s after the Converted animation starts.
		if( !IsInvoking( "InvokeChangeTeam" ) )
			Invoke( "InvokeChangeTeam" , 0.5f );
	}
	
	private void InvokeChangeTeam()
	{
		WarriorSpecialBase warriorSpecialBase = (WarriorSpecialBase)GetComponent( typeof( WarriorSpecialBase ) );
		
		if ( warriorSpecialBase.dead ){ 
			return;
		}
			
		if( convertBots.Count > 0 )
		{
			// The first recorded converter's shooter supplies the new team, next waypoint and
			// facing.
			AttackTarget newAttackTarget = convertBots[0];
		
			if( newAttackTarget.shooter != null )
			{		
				Transform convertBotTransform = convertBots[0].shooter;
				
				WarriorMovement warriorMovement = (WarriorMovement)convertBotTransform.gameObject.GetComponent( typeof( WarriorMovement ) );
				
				convertedNextPosition = warriorMovement.nextPosition;
				convertedTeamNumber = warriorMovement.teamNumber;
				
				convertedNewForward = convertBotTransform.forward;
				// The converted robot keeps its own x position but takes the converter's y and z.
				convertedNewPosition.x = transform.position.x;
				convertedNewPosition.y = convertBotTransform.position.y;
				convertedNewPosition.z = convertBotTransform.position.z;
				
				networkView.RPC( "RPCSetAnimation" , RPCMode.All , "Walk" );
				networkView.RPC( "RPCResumeWalking" , RPCMode.All );
				networkView.RPC( "RPCResumeStandOff" , RPCMode.All );
				
				networkView.RPC( "RPCChangeTeam" , RPCMode.All , convertedTeamNumber );
				networkView.RPC( "RPCWalk" , RPCMode.All , convertedNewPosition , convertedNextPosition );
				networkView.RPC( "RPCSetForwardVector" , RPCMode.All , convertedNewForward );
				networkView.RPC( "RPCSetInitialTransform" , RPCMode.All );

				convertBots.Clear();
				
				return;
			}
		}
		
		// If no live converter remains, the robot simply resumes walking and standing off in its
		// own team.
		convertBots.Clear();
		
		networkView.RPC( "RPCSetAnimation" , RPCMode.All , "Walk" );
		networkView.RPC( "RPCResumeWalking" , RPCMode.All );
		networkView.RPC( "RPCResumeStandOff" , RPCMode.All );
		networkView.RPC( "RPCSetInitialTransform" , RPCMode.All );
	}
	
	private void InvokeDescreaseOilCounter()
	{
		cOiled--;
		
		// Never falls below 1, so the speed divisor cannot reach zero or make the robot faster
		// than its base speed.
		if( cOiled < 1f ){
			cOiled = 1f;
		}

		networkView.RPC( "RPCSetWalkSpeed" , RPCMode.All , tmpRobotSpeed / cOiled );
	}
}

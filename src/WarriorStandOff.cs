/*
 * Runs on the server only and, every 0.25 seconds, keeps a warrior from walking into the robot
 * ahead of it. StandOff picks the robot in front through a short overlap check or a forward
 * raycast on the robot layer. Update then stops this robot inside standOffRadius, matches the
 * front robot's speed outside it, or resumes its own best speed once nothing is ahead. Speed and
 * animation changes go to every client as RPCs, and lastSendSpeed suppresses repeats of the same
 * speed. OnSetWalkSpeed, team, ownership and stop/resume messages feed the shared state.
 */
using UnityEngine;

// ++++++++++++++++++++++++++++++++++
// Standoff-KI-Script von Warriors
// ++++++++++++++++++++++++++++++++++

public class WarriorStandOff : MonoBehaviour {

    public bool isMine = false;

    private Transform basis;

    public int teamNumber = -1;

    public float standOffRadius = 5.0f;
    /// <summary>
    /// Bit 11 set, so only colliders on layer 11 are considered.
    /// </summary>
    private int robotLayerMask = 1 << 11;

    public bool stopped = false;
    private Collider[] standOffOverlaps;

    public Transform frontRobot = null;
    public float walkSpeed = -1;
    public float frontWalkSpeed = -1;
    public float lastWalkSpeed = -1;

    public bool bOnceThereWasAFrontRobot = false;

    /// <summary>
    /// Last speed sent by RPC. −1 means nothing relevant has been sent, and 0 means a stop was
    /// sent.
    /// </summary>
    public float lastSendSpeed = -1;

    private float timeLastUpdate;
    private float timeIntervall = 0.25f;
    
    public bool sayExtraToStop;
    
    public Transform EMPedRobot;
    private bool matchFinished;
    
    void OnSetTeam (int teamNumber)
    {
		this.teamNumber = teamNumber;
		// Looks up a root object named by team, for example team 2 gives "/Base_2". OnTriggerEnter
		// later messages this object.
		basis = GameObject.Find("/Base_" + teamNumber).transform;
		
		 if(basis == null)
        {
            Debug.Log("Error could not find basis");
        }
	}	
 
    void OnSetOwnership()
      {
        isMine = true;
    }
	 	
    void Update () 
    { 
        if(!Network.isServer)
        {
            return;
        }
            
		if(stopped) { 
			return;	
		}
		
        // Throttle: the standoff logic runs at most once per timeIntervall.
        if(Time.time - timeLastUpdate < timeIntervall)
        {
            return;
        }
        
        timeLastUpdate = Time.time;
           
        StandOff();
        
        if(frontRobot == null)
        {           
            // Once the path is clear after a front robot was seen, walking resumes at
            // lastWalkSpeed, the highest speed this robot has been given.
            if(bOnceThereWasAFrontRobot == true)
            {
                networkView.RPC("RPCResumeWalking", RPCMode.All);
                networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
                networkView.RPC("RPCSetWalkSpeed", RPCMode.All, lastWalkSpeed); 
                bOnceThereWasAFrontRobot = false;
            }                
        }
        else if(Vector3.Distance(transform.position, frontRobot.position) < standOffRadius)
        {            
            WaitWithZeroSpeed();
        }
        else
        {         
            AdvanceWithSameSpeed();
        }
    }
   
    void WaitWithZeroSpeed()
    {
        if(frontRobot != null)
        {
            WarriorStandOff frontStandOff = (WarriorStandOff)frontRobot.GetComponent(typeof(WarriorStandOff));
{
                if(frontStandOff != null)
                { 
                // Two robots each taking the other as front would both wait forever. If the other
                // is behind (negative dot product), this one moves on. Otherwise the front one is
                // told to advance, unless the match ended or it is iced, EMPed or playing
                // "SpyDown". Both links are then cleared.
                if(frontStandOff.frontRobot == transform)
                    {
                
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    Vector3 toOtherRobot = frontRobot.position - transform.position;
                    if(Vector3.Dot(forward,toOtherRobot) < 0)
                    {
                        AdvanceWithSameSpeed();
                    }
                    else
                    {
                        WarriorOnHitLogic logic = (WarriorOnHitLogic)frontRobot.GetComponent(typeof(WarriorOnHitLogic));
                        
                        if( !matchFinished && !logic.bIced && !logic.bEMPed && !frontRobot.animation.IsPlaying("SpyDown")){
                            frontRobot.SendMessage("AdvanceWithSameSpeed");
                        }
                    }
                    
                    frontRobot = null;                
                    frontStandOff.frontRobot = null;
                    
                }
                }             
            }
            
            // Resetting to −1 makes the stop check below send again after any front robot has been
            // handled, even if AdvanceWithSameSpeed just ran.
            lastSendSpeed = -1;                        
        }
        
        if(lastSendSpeed != 0)
        {
            lastSendSpeed = 0;                    
 
            WarriorMovement moveScript = (WarriorMovement)GetComponent(typeof(WarriorMovement));
            // Stop RPCs are skipped if the movement script already reports this robot as stopped.
            if(!moveScript.stopped)
            {
                networkView.RPC("RPCStopWalking", RPCMode.All, -1f);
                networkView.RPC("RPCSetAnimation", RPCMode.All, "Idle");
            }
        }
    }    
    
    void AdvanceWithSameSpeed()
    {
        // Sends only when the target speed changed, so a robot following at a steady speed causes
        // no repeated RPCs.
        if(lastSendSpeed != frontWalkSpeed)
        {
            lastSendSpeed = frontWalkSpeed; 
            
            networkView.RPC("RPCResumeWalking", RPCMode.All); 
            networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
            networkView.RPC("RPCSetWalkSpeed", RPCMode.All, frontWalkSpeed);    
        }
    }
    
    void StandOff()
    {        
        RaycastHit hit;
        
        Transform hitTrans = null;
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, standOffRadius, robotLayerMask);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            // Robots closer than 0.5 units and in front (positive dot product with forward) take
            // priority over the raycast. If several qualify, the last one in the array wins.
            if((hitColliders[i].transform != transform) && ( hitColliders[i].transform != null))
            {
                float dist = Vector3.Distance(transform.position, hitColliders[i].transform.position);
                if(dist < 0.5f)
                {
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    Vector3 toOtherRobot = hitColliders[i].transform.position - transform.position;
                    if(Vector3.Dot(forward,toOtherRobot) > 0)
                    {
                        hitTrans = hitColliders[i].transform;
                    }
                }
            }
        }
        
        // The ray starts one unit up and 0.75 units behind the robot's origin and runs forward for
        // standOffRadius.
        Vector3 fwd = transform.position + transform.up - (transform.forward * 0.75f);
        Vector3 dir = transform.forward;
        if (Physics.Raycast (fwd, dir, out hit, standOffRadius,robotLayerMask) || hitTrans != null)
        {
            if(hitTrans == null)
            {
                Debug.DrawLine(fwd, hit.point, Color.red);
                hitTrans = hit.transform;
            }
            
            
            WarriorMovement frontMoveScript = (WarriorMovement)hitTrans.GetComponent(typeof(WarriorMovement));
            
            // A faster front robot, or one with a negative speed, is not followed, and frontRobot
            // keeps whatever it held before.
            if((walkSpeed < frontMoveScript.walkSpeed) || (frontMoveScript.walkSpeed < 0)) 
            {
                return;
            }
                
            // A front robot playing its EMP reaction is recorded in EMPedRobot and not treated as
            // a blocker.
            if(hitTrans.animation.IsPlaying("EMPResponse")){
                EMPedRobot = hitTrans;
                frontRobot = null;
                return;
            }
            
            frontWalkSpeed = frontMoveScript.walkSpeed;
            frontRobot = hitTrans;
            bOnceThereWasAFrontRobot = true;
        }
        else
        {
            frontRobot = null;            
        }        
    }
    
    void OnSetWalkSpeed(float newWalkSpeed)
    {
        walkSpeed = newWalkSpeed;
        
        // lastWalkSpeed only ever grows, keeping the maximum speed assigned. The first assignment
        // also seeds lastSendSpeed while it is still −1.
        if(lastWalkSpeed < walkSpeed)
        {
            lastWalkSpeed = walkSpeed;
        }        
        
        if(lastSendSpeed == -1)
        {
            lastSendSpeed = walkSpeed;                        
        }
    }    
    
    void OnEndThisLevel()
    {
        matchFinished = true;
    }
    
    void OnDead()
    {
        Destroy (this);
    }
    
    void OnStopStandOff()
    {
        stopped = true;
    }
    
    void OnResumeStandOff()
    {
        stopped = false;
    }
    
    void OnTriggerEnter(Collider other)
    {           
        // Only the owning instance reacts. Passing the trigger named LetNextRobotOutMarker tells
        // the team base to release the next warrior.
        if(!isMine)
        {
            return;
        }        
        else if(other.tag == "Trigger" && other.name == "LetNextRobotOutMarker")
        {            
            basis.BroadcastMessage("OnLetNextWarriorOut");
        }
    }
}

/*
 * On the server only, FixedUpdate searches every half second for the nearest robot with another
 * tag within attackDistance and 90 degrees of forward, and sends "RPCAttack" with its view ID to
 * all peers. While attacking, it sends "RPCStopAttack" when the target is gone, leaves the cone or
 * height band, plays "EMPResponse", or when stopped is set. OnAttack and OnStopAttack fill the
 * shared attackTarget and broadcast it as "OnAttackCanon", and LateUpdate aims the head controller
 * at lastTarget.
 */
using UnityEngine;

public class WarriorAttack: MonoBehaviour {
		
	const int robotLayer = 11;
	
	public int teamNumber = -1;
	public bool attacking = false;
	
	HeadLookController headLookCtrl;
	public bool stoppedLooking = false;

	float heightEpsilon = 1.0f; // epsilon in y-Richtung
	public float attackDistance = 0.0f;
	/// <summary>
	/// Bit 11 set, so OverlapSphere returns only colliders on the robot layer.
	/// </summary>
	int robotLayerMask = (1 << robotLayer);
	float maxRotAngle = 90.0f;
	Collider[] robots;
	public Transform lastTarget = null;
	public Transform savedTarget = null;
	public AttackTarget attackTarget = null;
	public bool stopped = false;
	
	public bool attackActivated = true;
	float timeIntervall = 0.5f;
	float timeLastUpdate = 0.0f;
	
	void OnSetTeam(int teamNumber) {
		this.teamNumber = teamNumber;
	}
	
	void Awake() {
		headLookCtrl = (HeadLookController) GetComponent(typeof(HeadLookController));
	}
	
	void Start() {
		StopAttack();
	}
	
	void OnSetAttackDistance(float attackDistance) {
		this.attackDistance = attackDistance;
	}
	
	// auf Server wird nach nächstem Feind gesucht
	Transform FindNearestEnemy() {		
		Transform nearest = null;
		// Starting at the radius means a robot must be strictly closer than attackDistance to win;
		// with no match the result is null.
		float minDist = attackDistance;	
		Vector3 pos = transform.position;
		robots = Physics.OverlapSphere(pos, attackDistance, robotLayerMask);
		for (int i=0; i<robots.Length; i++) {
			// A matching tag marks a teammate and a playing "EMPResponse" marks a disabled robot,
			// so both are skipped.
			if (robots[i].tag!=tag && !robots[i].animation.IsPlaying("EMPResponse")) {
				Vector3 rPos = robots[i].transform.position;
				float dist = Vector3.Distance(pos, rPos);
				float angle = Vector3.Angle(rPos - pos, transform.forward);
				if (dist < minDist && angle < maxRotAngle) {
					minDist = dist;
					nearest = robots[i].transform;
				}
			}
		}
		return nearest;
	}
	
	// prüft auf Server, ob ein Roboter des anderen Teams in Angriffsreichweite steht
	bool IsOpponentInFrontOfMe(Transform target) {
		if (target) {
			if (target.gameObject.tag==tag) return false;
			float angle;
			Vector3 rPos = target.position;
			// in dieser Höhe liegen alle Roboter
			if ( Mathf.Abs(rPos.y - transform.position.y) > heightEpsilon) return false;
			if (target.animation.IsPlaying("EMPResponse")) return false;
			angle =  Vector3.Angle(target.position - transform.position, transform.forward);
			return ( angle < maxRotAngle) ? true : false;
		} else {
			return false;
		}
	}
	
	// Logik: auf Server, der jeden Update-Zycklus seinen Zielbereich durchforstet
	// und bedient.
	void FixedUpdate() {
		if (!Network.isServer) return;
		if (!attackActivated) return;
		if (stopped) {
			if (attacking) {
				networkView.RPC("RPCStopAttack", RPCMode.All);
				attacking = false;
			} 
			return;
		} else {
			if (attacking) {
				// Checked every physics step without throttling, so a lost target ends the attack
				// at once.
				if (lastTarget==null || !IsOpponentInFrontOfMe(lastTarget)) {
					networkView.RPC("RPCStopAttack", RPCMode.All);
					attacking = false;
				}
			} else {
				Transform nearest = null;
				// With timeIntervall 0.5, at most two sphere searches run per second.
				if (Time.time - timeLastUpdate < timeIntervall) return;
				timeLastUpdate = Time.time;
				// es wird für jeden Roboter ein nächstliegender Gegner gesucht
				nearest = FindNearestEnemy();
				// Adds the height check to the search result and handles a null result.
				if (IsOpponentInFrontOfMe(nearest)) {
					networkView.RPC("RPCAttack", RPCMode.All, nearest.gameObject.networkView.viewID);
					attacking = true;
				}
			}	
		}
	}
	
	// wird auf den Zielroboter ausgerichtet, falls er noch im Spiel ist
	void LateUpdate() {
		if (!stoppedLooking) {
			if (lastTarget) {	
				headLookCtrl.target = lastTarget.position;
			} else {
				// Without a target the head looks at a point 50 units straight ahead.
				headLookCtrl.target = transform.position + 50 * transform.forward;
			}
			// Height is forced to 3.5 for both cases.
			headLookCtrl.target.y = 3.5f; 
		}
	}

	void OnAttack(Transform target) {
		lastTarget = target;
		// Attack fires after 0.5 seconds; OnStopAttack cancels it if still pending.
		Invoke("Attack",0.5f);
	}
	
	void OnStopAttack() {
		if (IsInvoking("Attack")) {
			CancelInvoke("Attack");
		}
		StopAttack();	
		lastTarget = null;		
	}
	
	void OnStopAttacking() {
		stopped = true;
	}
	
	void OnResumeAttacking() {
		stopped = false;
	}
	
	void OnStopLooking() {
		stoppedLooking = true;	
		// Kept so OnResumeLooking can restore the target.
		savedTarget = lastTarget;
		lastTarget = null;
		headLookCtrl.stopped = true;
	}
	
	void OnResumeLooking() {
		stoppedLooking = false;		
		lastTarget = savedTarget;
		headLookCtrl.stopped = false;
	}
	
	void OnSetNullLookTarget() {
		lastTarget = null;
		headLookCtrl.overrideAnimation = true;
	}
	
	void OnDeactivateAttack() {
		attackActivated = false;
	}

	void OnDead() {
		CancelInvoke();
		Destroy (this);
	}

	/// <summary>
	/// Attack and StopAttack differ only in isAttack; both reuse the same attackTarget object and
	/// send it to this object and its children.
	/// </summary>
	void Attack() {
		attackTarget.isAttack = true;
		attackTarget.target = lastTarget;
		attackTarget.shooter = transform;
		attackTarget.teamNumber = teamNumber;
		attackTarget.warriorTag = transform.tag;
		attackTarget.damage = 0.0f;
		attackTarget.weapon = EquipType.Pistole;
		BroadcastMessage ("OnAttackCanon", attackTarget);
	}

	void StopAttack() {
		attackTarget.isAttack = false;
		attackTarget.target = lastTarget;
		attackTarget.shooter = transform;
		attackTarget.teamNumber = teamNumber;
		attackTarget.warriorTag = transform.tag;
		attackTarget.damage = 0.0f;
		attackTarget.weapon = EquipType.Pistole;
		BroadcastMessage ("OnAttackCanon", attackTarget);
	}
}

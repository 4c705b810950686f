/*
 * A projectile that destroys itself after two seconds, or on its first hit on a robot-layer
 * collider of the other side, where it sends OnHit with its AttackTarget and spawns an explosion.
 */
using UnityEngine;

public class IceBullet : MonoBehaviour {

	public GameObject explosion;
	AttackTarget attackTarget;
	int robotLayer = 11;

	void OnSetAttackStruct(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
	}

	void Start() {
		Invoke("DestroyBullet", 2);
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer != robotLayer) {
			return;
		}

		// A bullet fired by either warrior tag ignores robots with the same tag, while any other
		// tag value lets it hit every robot.
		if (attackTarget.warriorTag == "Warrior_Team") {
			if (other.transform.tag == "Warrior_Team") {
				return;
			}
		}

		if (attackTarget.warriorTag == "Warrior_Opponent") {
			if (other.transform.tag == "Warrior_Opponent") {
				return;
			}
		}

		other.gameObject.SendMessage ("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);

		GameObject explosionObj = (GameObject)Instantiate(explosion, transform.position, transform.rotation);
		explosionObj.SendMessage("Explode");
		
		DestroyBullet();
	}

	void DestroyBullet() {
		Destroy(gameObject);
	}
}

/*
 * Component whose Start and OnAttackCanon handler have empty bodies, so it does nothing.
 */
using UnityEngine;

public class AttackIceRobot : MonoBehaviour {

	void Start () {
	
	}
	
	void OnAttackCanon (AttackTarget attack)
	{

	}
}

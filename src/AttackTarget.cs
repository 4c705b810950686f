/*
 * The attack order a robot shares with its weapon, the weapon's projectiles and the robot that is
 * hit (OnAttackCanon, OnSetAttackStruct, OnHit). WarriorAttack fills in who attacks whom; the
 * weapon adds its damage, its kind and how long its effect lasts on the victim.
 */
using UnityEngine;

[System.Serializable]
public class AttackTarget
{
	public bool isAttack = false;
	public Transform target;
	public Transform shooter;
	public int teamNumber = -1;
	public string warriorTag = "";
	
	public float damage = 0.0f;
	public EquipType weapon = EquipType.Normal;
	
	// seconds the effect lasts on the robot that is hit
	public float iceTime = 0.0f;
	public float enemyKOTime = 0.0f;
	public float oilBrakeTime = 0.0f;
	public float flameTime = 0.0f;
	public float oppositeTime = 0.0f;
	
	// the shield an energy robot gives its own team
	public float shieldPower = 0.0f;
}

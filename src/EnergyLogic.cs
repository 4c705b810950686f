/*
 * Applies an energy-shield hit at once on each OnAttackCanon, with no reload timer. Same-team
 * targets get zero damage and this shield power; for other teams, damage and shieldPower stay as
 * the AttackTarget already held them.
 */
using UnityEngine;

public class EnergyLogic : MonoBehaviour {
    private float shieldPower = 20f;
    public int teamNumber = -1;
	
  private void Start() {
    ReloadAction();
  }
  
  private void ReloadAction() {
    // A fixed reload time of 1 s is announced once, at Start.
    transform.root.BroadcastMessage("OnSetReloadTime", 1f, SendMessageOptions.DontRequireReceiver);
    transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
  }
  
  private void OnSetTeam(int teamNumber) {
    this.teamNumber = teamNumber;
  }
  
  private void OnSetShieldPower(float shieldPower) {
    this.shieldPower = shieldPower;
  }
	
  private void OnAttackCanon(AttackTarget attackTarget) {
	if(attackTarget.target) {
      attackTarget.weapon = EquipType.Energy;
      
      if(attackTarget.teamNumber == this.teamNumber) {
        attackTarget.damage = 0;
        attackTarget.shieldPower = this.shieldPower;
      }
      
      attackTarget.target.SendMessage("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);
	}
  }
}

/*
 * Fires an EMP beam on a reload timer while the shared AttackTarget says to attack. OnAttackCanon
 * must supply that AttackTarget before the first Update, and the other On... messages tune rate,
 * damage and knockout time. Each shot plays the upper-body attack clip, broadcasts the reload time
 * and writes damage and weapon into the AttackTarget. It then sends OnHit to the target and keeps
 * the target as visualTarget, which the line renderer draws to for KILLTIME seconds.
 */
using UnityEngine;

public class EMPLogic : MonoBehaviour {
    public LineRenderer line;
  public float widthFactor;
    private AttackTarget attackTarget;
    private Animation animComponent;
    private float reloadTime = 3.0f;
    /// <summary>
    /// Starts far above any reload time, so the first shot fires as soon as attacking begins.
    /// </summary>
    private float currentTime = 999.0f;
    private Transform visualTarget;
  private float damage = 5.0f;
  private float KILLTIME = 1.0f;
  private float enemyKOTime = 5.0f;

  void OnAttackCanon(AttackTarget attackTarget) {
        this.attackTarget = attackTarget;
    }
  
  void OnSetAttackRate(float rate) {
    // A rate of 0.5 shots per second gives a 2 s reload.
    reloadTime = 1.0f / rate;
  }
  
  void OnSetAttackDamage(float damage) {
    this.damage = damage;
  }
  
  void OnSetEnemyKOTime(float enemyKOTime) {
    this.enemyKOTime = enemyKOTime;
  }
  
    void Start() {
        animComponent = transform.root.gameObject.GetComponent(typeof(Animation)) as Animation;
        animComponent["Attack"].wrapMode = WrapMode.Once;
		// Mixing from the spine limits both clips to the upper body.
		animComponent["Attack"].AddMixingTransform(transform.root.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine"));
    animComponent["Reload"].wrapMode = WrapMode.Once;
        animComponent["Reload"].AddMixingTransform(transform.root.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine"));
		
        animComponent.CrossFadeQueued("Reload", 0.9f, QueueMode.CompleteOthers);
        ReloadAction();
    }
    
  void Update() {
        currentTime += Time.deltaTime;
    
        if (attackTarget.isAttack && currentTime > reloadTime) {
            AttackAnimation();
            ReloadAction();
            AttackWithWeapon();
            currentTime = 0.0f;	
			PlayAttackSound();
        }
    
    SetLineRendererTarget(visualTarget);
  }

    void AttackAnimation() {
		animComponent.CrossFadeQueued("Attack", 0.1f, QueueMode.CompleteOthers);
		// Reload is queued only after the attack clip and the KILLTIME beam have ended.
		Invoke("ReloadAnimation", animComponent["Attack"].length + KILLTIME);
    }

    void ReloadAnimation() {
      animComponent.CrossFadeQueued("Reload", 0.5f);
    }
	
	void ReloadAction() {
        transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
        transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}
	
    void AttackWithWeapon() {
	  if(attackTarget.target) {
		attackTarget.damage = damage;
		attackTarget.enemyKOTime = enemyKOTime;
        attackTarget.weapon = EquipType.EMP;
		attackTarget.target.gameObject.SendMessage("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);
        visualTarget = attackTarget.target;
        Invoke("InvokeStopShooting", KILLTIME);
      }
    }
  
  void SetLineRendererTarget(Transform target) {
    if(target) {
      line.SetPosition(0, transform.position);
      Vector3 posToShoot = target.position;
      // The beam ends at the target's x and z but at the weapon's own height, which keeps it
      // level.
      posToShoot.y = transform.position.y;
      line.SetPosition(1, posToShoot);
      BroadcastMessage("LaserFlashEmit", true);
      return;
    } else {
      // Collapsing both ends to the origin hides the beam.
      line.SetPosition(0, Vector3.zero);
      line.SetPosition(1, Vector3.zero);
	  BroadcastMessage("LaserFlashEmit", false);
    }
  }
  
  void PlayAttackSound() {
    SoundController.GetInstance().PlaySound("EMPShootShot");
  }
  
  void InvokeStopShooting() {
    visualTarget = null;
  }
}

/*
 * Runs a flamethrower. Every frame it turns all child Flame emitters on or off to match the shared
 * AttackTarget's attack flag. While attacking, it loops the upper-body attack clip and sends an
 * OnHit carrying damage and flameTime once per reload interval. OnAttackCanon must provide the
 * AttackTarget before the first Update.
 */
using UnityEngine;

public class FlameLogic : MonoBehaviour {
    Component[] cmp;
    Animation animComponent;
    private AttackTarget attackTarget;
    private float damage = 5.0f;
    public float flameTime = 3.0f;
    private float reloadTime = 3.0f;
    private float currentTime = 999.0f;
	
    void OnAttackCanon(AttackTarget attackTarget) {
        this.attackTarget = attackTarget;
    }
	
	void OnSetAttackDamage(float damage) {
		this.damage = damage;
	}
	
	void OnSetAttackRate(float rate) {
	  reloadTime = 1.0f / rate;
	}
	
	void ReloadAction() {
        transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
        transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}
	
	void Start () {
		animComponent = transform.root.gameObject.GetComponent(typeof(Animation)) as Animation;
        animComponent["Attack"].wrapMode = WrapMode.Loop;
		animComponent["Attack"].AddMixingTransform(transform.root.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine"));
        // Collected once, so Flame components added later never emit.
        cmp = gameObject.GetComponentsInChildren(typeof(Flame));
		
        ReloadAction();
	}
	
	void Update () {
        currentTime += Time.deltaTime;
	
        // currentTime starts at 999, so the first hit lands on the first attacking frame; a rate
        // of 2 then gives one hit every 0.5 s.
        if (attackTarget.isAttack && currentTime > reloadTime) {
      AttackAnimation();
      AttackWithWeapon();
        currentTime = 0.0f;
        }
        
        for(int i=0; i<cmp.Length; i++) {
            Flame cmpFlame = (Flame)cmp[i];
            cmpFlame.FlameEmit(attackTarget.isAttack);
        }
    }
  
    void AttackAnimation() {
        animComponent.CrossFadeQueued("Attack", 0.3f, QueueMode.CompleteOthers);
    }

  void AttackWithWeapon() {
	if(attackTarget.target) {
	  attackTarget.damage = damage;
      attackTarget.flameTime = flameTime;
      attackTarget.weapon = EquipType.Flame;
	  attackTarget.target.gameObject.SendMessage("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);
	}
  }
}

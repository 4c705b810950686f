/*
 * Runs a special weapon's lamp effects as a sequence of steps. Start finds the two lamp particle
 * objects; StartEmitLParticles speeds up and enlarges their particles and spawns sparks;
 * StartLightningShoot spawns four lightning shots per lamp; Explode spawns an explosion at each
 * lamp; PostExplose destroys the sparks and shots, calms the particles and stops
 * "SpecialAnimation". None of these steps is called from this class. They share the lamp
 * references and the spawned transforms, so PostExplose must run after both spawning steps or it
 * will dereference empty slots.
 */
using UnityEngine;

public class SpecialWeaponAnim : MonoBehaviour {
public Transform specialSparksPrefab;
  public Transform lightningShootPrefab;
  public Transform specialExplodePrefab1;
  public Transform specialExplodePrefab2;
  
  private GameObject lampLParticles1;
  private GameObject lampLParticles2;
  private Transform sparks1;
  private Transform sparks2;
  /// <summary>
  /// Four slots per lamp, filled by StartLightningShoot and emptied by PostExplose.
  /// </summary>
  private Transform[] lightningShoots1;
  private Transform[] lightningShoots2;
  
  private void Start() {
    lightningShoots1 = new Transform[4];
    lightningShoots2 = new Transform[4];
    
    // Both lamps are found by absolute hierarchy path, and every later step uses these references
    // without checking them.
    lampLParticles1 = GameObject.Find("Static/LampEffect1/LampLightningParticle");
    lampLParticles2 = GameObject.Find("Static/LampEffect2/LampLightningParticle");
    if (!lampLParticles1 || !lampLParticles2) return;
  }
  
  void StartEmitLParticles() {
	SoundController.GetInstance().PlaySound("Special_Arena_1");
    ParticleEmitter emitter1 = lampLParticles1.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
    ParticleAnimator animator1 = lampLParticles1.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
    
    // A random velocity of 3 on each axis spreads the particles; PostExplose sets it back to zero
    // and sizeGrow back to 0.5.
    emitter1.rndVelocity = new Vector3(3.0f, 3.0f, 3.0f);
    animator1.sizeGrow = 2.0f;
    
    ParticleEmitter emitter2 = lampLParticles2.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
    ParticleAnimator animator2 = lampLParticles2.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
    
    emitter2.rndVelocity = new Vector3(3.0f, 3.0f, 3.0f);
    animator2.sizeGrow = 2.0f;
	
	sparks1 = Instantiate(specialSparksPrefab, lampLParticles1.transform.position, lampLParticles1.transform.rotation) as Transform;
	sparks2 = Instantiate(specialSparksPrefab, lampLParticles2.transform.position, lampLParticles2.transform.rotation) as Transform;
  }
  
  void StartLightningShoot() {
    Quaternion q90 = Quaternion.Euler(new Vector3(0, 90, 0));
    Quaternion q = Quaternion.identity;
    
    for (int i=0; i<4; i++) {
      // q gains 90 degrees of yaw per shot, giving 90, 180, 270 and 360 around the first lamp; it
      // is not reset, so the second lamp's 450 to 720 are the same four directions.
      q *= q90;
      lightningShoots1[i] = Instantiate(lightningShootPrefab, lampLParticles1.transform.position, lampLParticles1.transform.rotation*q) as Transform;
    }
    
    for (int j=0; j<4; j++) {
      q *= q90;
      lightningShoots2[j] = Instantiate(lightningShootPrefab, lampLParticles2.transform.position, lampLParticles2.transform.rotation*q) as Transform;
    }
  }
  
  void Explode() {
    Transform t1 = Instantiate(specialExplodePrefab1, lampLParticles1.transform.position, lampLParticles1.transform.rotation) as Transform;
    Transform t2 = Instantiate(specialExplodePrefab2, lampLParticles2.transform.position, lampLParticles2.transform.rotation) as Transform;
  }
  
  void PostExplose() {
    // Destroys exactly what StartEmitLParticles and StartLightningShoot created.
    Destroy(sparks1.gameObject);
    Destroy(sparks2.gameObject);
    
    for (int i=0; i<4; i++) {
      Destroy(lightningShoots1[i].gameObject);
    }
    
    for (int j=0; j<4; j++) {
      Destroy(lightningShoots2[j].gameObject);
    }
    
    ParticleEmitter emitter1 = lampLParticles1.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
    ParticleAnimator animator1 = lampLParticles1.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
    
    emitter1.rndVelocity = new Vector3(0, 0, 0);
    animator1.sizeGrow = 0.5f;
    
    ParticleEmitter emitter2 = lampLParticles2.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
    ParticleAnimator animator2 = lampLParticles2.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
    
    emitter2.rndVelocity = new Vector3(0, 0, 0);
    animator2.sizeGrow = 0.5f;

    this.animation.Stop("SpecialAnimation");
  }
  
  void PlayBackgroundSound() {
	
  }
}

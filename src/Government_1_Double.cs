/*
 * Sets a started flag and invokes StartThisLevel when the game starts; on level end it sets state
 * to End and invokes EndThisLevel.
 */
using MuseBase;
using UnityEngine;

public class Government_1_Double : Government {
	
  private bool gameStarted = false;
  
  private void OnGameStarted() {
    gameStarted = true;
    this.Invoke("StartThisLevel", 0.0f);
  }
  
  private void OnEndThisLevel() {
		base.OnEndThisLevel();
		
		state = CurrentState.End;
    this.Invoke("EndThisLevel", 0.0f);
	}
}

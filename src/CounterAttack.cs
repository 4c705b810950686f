/*
 * On trigger entry, sends OnCounterAttack to the opponent if more than 60 seconds have passed
 * since start or since the last send.
 */
using UnityEngine;

public class CounterAttack : MonoBehaviour {
	public Transform opponentAI;
	
	private float curTime = 0;
	private float countAtkPauseTime = 60f;	
	
	void OnTriggerEnter (Collider col) {
		if(curTime > countAtkPauseTime) {
			curTime = 0;
			opponentAI.SendMessage("OnCounterAttack");
		}
	}
	
	void Update () {
		curTime += Time.deltaTime;
	}
}

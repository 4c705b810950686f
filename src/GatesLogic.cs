/*
 * Acts as a produce button: using it or left-clicking it broadcasts OnProduceButton to the whole
 * team hierarchy and flips the visibility of its ProduceButton1 child, so each press alternates
 * that child's state.
 */
using UnityEngine;

public class GatesLogic : MonoBehaviour {
    private Transform renderObj;
    private int teamNumber = -1;

	// Use this for initialization
	void Awake () 
    {
        renderObj = transform.Find("ProduceButton1");
	}

    void OnDisable()
    {
        Debug.Log("Destroyed");
    }

    void OnSetTeam(int teamNumber)
    {
        this.teamNumber = teamNumber;
    }

    private void OnUseThisObject()
    {
        Debug.Log("OnUseThisObject");
        // This path passes the team number with the message; the click path sends no argument.
        transform.root.BroadcastMessage("OnProduceButton", teamNumber, SendMessageOptions.DontRequireReceiver);
        renderObj.gameObject.active = !renderObj.gameObject.active;
    }

    private void OnPlayerMouseClickLeft()
    {
        transform.root.BroadcastMessage("OnProduceButton", SendMessageOptions.DontRequireReceiver);
        renderObj.gameObject.active = !renderObj.gameObject.active;
    }
}

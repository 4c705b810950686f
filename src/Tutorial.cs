/*
 * Runs a scripted tutorial as a linear state machine on tutorialStep. Each OK-button handler fades
 * and destroys the current panel, and 0.25 s later a follow-up method shows the next panel or
 * changes the game, then advances the step. FixedUpdate checks game state at fixed step values
 * before showing the panels that wait on play: player money, warriors on the field and the second
 * player's portal passes. The sequence ends by broadcasting OnTutorialFinished to every
 * GameObject.
 */
using UnityEngine;

public class Tutorial : LevelBehaviour
{
	/// <summary>
	/// Panel prefabs indexed 0 to 9. Each slot is overwritten by its own instance when shown, so
	/// the matching OK handler destroys that instance.
	/// </summary>
	public Transform[] tutorials;
	public Transform arrowInst;
	
	Transform arrow;
	
	bool bexited = false;
	bool isArrow = false;
	
	/// <summary>
	/// Goes from 0 to 16: Start sets 1, and each Invoke method and FixedUpdate condition adds one.
	/// FixedUpdate keys on exact values (5, 8, 9, 11, 14), so inserting a step shifts all of them.
	/// </summary>
	public int tutorialStep = 0;
	/// <summary>
	/// FixedUpdate sees step 8 on every tick until warriors appear, so this keeps the base
	/// reactivation to a single message.
	/// </summary>
	bool sendOnce = false;
	
	void Start()
	{
		// The base stays switched off through the opening panels until step 8 is reached.
		GameObject g = GameObject.Find("/Base_1/Basis");
		g.SendMessage("OnSetBasisActive", false);
		
		tutorials[0] = (Transform)Instantiate(tutorials[0], Vector3.zero, Quaternion.identity);
		tutorials[0].parent = transform;
		
		tutorialStep++;
	}
	
	void OnOK0BtnDown()
	{
		tutorials[0].BroadcastMessage("OnBlockGUI", true);
		tutorials[0].gameObject.BroadcastMessage("OnSetFade",false);
		
		// The destroy and the next Invoke share the 0.25 s delay, so the fading panel is removed
		// as the next one appears.
		Destroy(tutorials[0].gameObject, 0.25f);
		Invoke("InvokeCreateTut1", 0.25f);
	}
	
	void InvokeCreateTut1()
	{
		tutorials[1] = (Transform)Instantiate(tutorials[1], Vector3.zero, Quaternion.identity);
		tutorials[1].parent = transform;
		
		tutorialStep++;
	}
	
	void OnOK1BtnDown()
	{
		tutorials[1].BroadcastMessage("OnBlockGUI", true);
		tutorials[1].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[1].gameObject, 0.25f);
		Invoke("InvokeCreateTut2", 0.25f);
	}
	
	void InvokeCreateTut2()
	{
		tutorials[2] = (Transform)Instantiate(tutorials[2], Vector3.zero, Quaternion.identity);
		tutorials[2].parent = transform;
		
		tutorialStep++;
	}
	
	void OnOK2BtnDown()
	{
		tutorials[2].BroadcastMessage("OnBlockGUI", true);
		tutorials[2].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[2].gameObject, 0.25f);
		Invoke("InvokeCreateTut3", 0.25f);
	}
	
	void InvokeCreateTut3()
	{
		tutorials[3] = (Transform)Instantiate(tutorials[3], Vector3.zero, Quaternion.identity);
		tutorials[3].parent = transform;
		
		tutorialStep++;
	}
	
	void OnOK3BtnDown()
	{
		tutorials[3].BroadcastMessage("OnBlockGUI", true);
		tutorials[3].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[3].gameObject, 0.25f);
		Invoke("InvokeEquipPlayer", 0.25f);
	}
	
	/// <summary>
	/// Leaves the step at 5, where FixedUpdate waits for the player's money to reach 0 before
	/// showing panel 4.
	/// </summary>
	void InvokeEquipPlayer()
	{
		playerControl.SendMessage("OnSetEquipRobotOut");
		tutorialStep++;
	}
	
	void OnOK4BtnDown()
	{
		tutorials[4].BroadcastMessage("OnBlockGUI", true);
		tutorials[4].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[4].gameObject, 0.25f);
		Invoke("InvokeCreateTut5", 0.25f);
	}
	
	void InvokeCreateTut5()
	{
		tutorials[5] = (Transform)Instantiate(tutorials[5], Vector3.zero, Quaternion.identity);
		tutorials[5].parent = transform;
		
		tutorialStep++;
	}
	
	void OnOK5BtnDown()
	{
		tutorials[5].BroadcastMessage("OnBlockGUI", true);
		tutorials[5].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[5].gameObject, 0.25f);
		Invoke("InvokeSetArrow1", 0.25f);
	}
	
	/// <summary>
	/// At step 8, FixedUpdate removes this arrow once a Warrior_Team object exists.
	/// </summary>
	void InvokeSetArrow1()
	{
		Set1Arrow();
		tutorialStep++;
	}
	
	void OnOK6BtnDown()
	{
		tutorials[6].BroadcastMessage("OnBlockGUI", true);
		tutorials[6].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[6].gameObject, 0.25f);
		Invoke("InvokeGetMoney", 0.25f);
	}
	
	/// <summary>
	/// Sets the step to 11, where panel 7 waits for money to climb from 5 to 20.
	/// </summary>
	void InvokeGetMoney()
	{
		playerControl.SendMessage("OnSetEquipRobotOut");
		GameLogic.GetInstance().GetPlayer().money = 5;
		
		tutorialStep++;
	}
	
	void OnOK7BtnDown()
	{
		tutorials[7].BroadcastMessage("OnBlockGUI", true);
		tutorials[7].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[7].gameObject, 0.25f);
		Invoke("InvokeCreateTut8", 0.25f);
	}
	
	void InvokeCreateTut8()
	{
		tutorials[8] = (Transform)Instantiate(tutorials[8], Vector3.zero, Quaternion.identity);
		tutorials[8].parent = transform;
		
		tutorialStep++;
	}
	
	void OnOK8BtnDown()
	{
		tutorials[8].BroadcastMessage("OnBlockGUI", true);
		tutorials[8].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[8].gameObject, 0.25f);
		Invoke("InvokeSetArrow2", 0.25f);
	}
	
	void InvokeSetArrow2()
	{
		Set2Arrow();
		// Step 14 shows panel 9 once these 300 are spent down to 0.
		GameLogic.GetInstance().GetPlayer().money = 300;
		
		tutorialStep++;
	}
	
	void OnOK9BtnDown()
	{
		tutorials[9].BroadcastMessage("OnBlockGUI", true);
		tutorials[9].gameObject.BroadcastMessage("OnSetFade",false);
		
		Destroy(tutorials[9].gameObject, 0.25f);
		Invoke("InvokeExit", 0.25f);
	}
	
	void InvokeExit()
	{
		Invoke("ExitTutorial", 0.5f);
		tutorialStep++;
	}
	
	void FixedUpdate()
	{
		if (tutorialStep == 5 && Mathf.Approximately(GameLogic.GetInstance().GetPlayer().money, 0))
		{
			tutorials[4] = (Transform)Instantiate(tutorials[4], Vector3.zero, Quaternion.identity);
			tutorials[4].parent = transform;
		
			tutorialStep ++;
		}
		
		if (tutorialStep == 8 && !sendOnce)
		{
			GameObject g = GameObject.Find("/Base_1/Basis");
			g.SendMessage("OnSetBasisActive", true);
			sendOnce = true;
		}
		
		// Repeats each tick until a Warrior_Team object exists. Then it resets AI time, produces
		// five robots, sends all five out on lane 0 and pauses AI time for 1.
		if (tutorialStep == 8)
		{
			GameObject[] g = GameObject.FindGameObjectsWithTag("Warrior_Team");
			
			if (g.Length == 0)
				return;
			
			DestroyArrow();
			
			int lane = 0;
			
			aiControl.SendMessage("OnResetTime");
					
			for (int i=0; i<5; i++)
				aiControl.SendMessage("OnProduceBlankRobot");
			
			for (int j=0; j<5; j++)
				aiControl.SendMessage("OnLetRobotOut", lane);
			
			aiControl.SendMessage("OnPauseTime", 1f);
			
			tutorialStep++;
		}
		
		// Team 2 needs at least 3 portal passes before panel 6 is shown.
		if (tutorialStep == 9 && GameLogic.GetInstance().GetPlayer(2).portalPassed > 2)
		{
			tutorials[6] = (Transform)Instantiate(tutorials[6], Vector3.zero, Quaternion.identity);
			tutorials[6].parent = transform;
		
			tutorialStep ++;
		}
		
		if (tutorialStep == 11 && Mathf.Approximately(GameLogic.GetInstance().GetPlayer().money, 20))
		{
			tutorials[7] = (Transform)Instantiate(tutorials[7], Vector3.zero, Quaternion.identity);
			tutorials[7].parent = transform;
		
			tutorialStep ++;
		}
		
		if (tutorialStep == 14 && Mathf.Approximately(GameLogic.GetInstance().GetPlayer().money, 0))
		{
			DestroyArrow();
			
			tutorials[9] = (Transform)Instantiate(tutorials[9], Vector3.zero, Quaternion.identity);
			tutorials[9].parent = transform;
		
			tutorialStep ++;
		}
	}
	
	void Set1Arrow()
	{
		// isArrow allows only one arrow at a time. DestroyArrow clears it so that Set2Arrow can
		// place the second arrow.
		if (!isArrow)
		{
			Quaternion q = Quaternion.identity;
			q.eulerAngles = new Vector3(0,0,40);
			arrow = (Transform)Instantiate(arrowInst, new Vector3(-17.1889f,6.619289f,25.2986f), q);
			
			isArrow = true;
		}
	}
	
	void Set2Arrow()
	{
		if (!isArrow)
		{
			Quaternion q = Quaternion.identity;
			q.eulerAngles = new Vector3(0,180,40);
			arrow = (Transform)Instantiate(arrowInst, new Vector3(16.95333f,6.619289f,31.51761f), q);
			
			isArrow = true;
		}
	}
	
	void DestroyArrow()
	{
		if (arrow)
		{
			isArrow = false;
			Destroy(arrow.gameObject);
		}
	}
	
	void ExitTutorial()
	{
		// Makes the finish broadcast happen at most once.
		if (bexited)
			return;
		
		foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
		{
			g.SendMessage("OnTutorialFinished", SendMessageOptions.DontRequireReceiver);
		}
		
		bexited = true;
	}
}

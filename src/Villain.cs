/*
 * A second conversation speaker alongside Government: it keeps its own popup in go, localizes the
 * shared special-score keys in Awake and chains the two special texts and Show_End by Invoke. It
 * has no score polling or info panels, and its ShowText skips a missing popup. Its close button
 * shuts both conversations and then asks the scene-root Government object to start or end the
 * level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Villain : MonoBehaviour
{
	public bool debug;
	
	public Transform popup;
	
	public GameObject go;
	
	public int maxCPL = 19;						// max SIGN PER LINE
	public int specialLimit = 20000;

    public List<UnityEngine.Object> openInstances = new List<UnityEngine.Object>();
	
	// COMMON SCREENS

	private string strSpecialScore00 = "BOB_ARENA_1_SCORE_20000_1";
	private string strSpecialScore01 = "BOB_ARENA_1_SCORE_20000_2";
	
	public virtual void Awake()
	{
		// Keys become display text once, so the Show_ methods only broadcast.
		strSpecialScore00 = ProgressString(strSpecialScore00);
		strSpecialScore01 = ProgressString(strSpecialScore01);
	}
	
	//---------------------//
	
	public virtual string ProgressString(string str)
	{
		if ( Locale.GetInstance() != null ) 
		{
			// Wraps at maxCPL; returns null when no Locale instance exists.
			return StringUtil.BreakInLines(maxCPL, Locale.GetInstance().GetValue(str));
		}
		
		return null;
	}
	
	//---------------------//
	
	public virtual void ShowText(string str)
	{
		// Text steps run before ShowPopup are dropped without error.
		if( go == null ) { return; }
		
		go.BroadcastMessage("OnSetText", str);		
	}	
	
	//---------------------//
	
	public virtual void CheckGlobalLogic()
	{
		// nothing		
	}
	
	//---------------------------------------------------------------------(C)--
	
	public virtual void OnSetSpecialLimit(int specialLimit)
	{
		this.specialLimit = specialLimit;
	}
	
	//---------------------//
	
	public virtual void Show_Special00()
	{
		if( go == null ) { return; }	
		
		go.BroadcastMessage("OnSetText", strSpecialScore00);
		
		// The special texts chain themselves: the second 7.5 s after the first, Show_End 7 s after
		// that.
		Invoke("Show_Special01", 7.5f);
	}
	
	public virtual void Show_Special01()
	{
		if( go == null ) { return; }	
		
		go.BroadcastMessage("OnSetText", strSpecialScore01);
		Invoke("Show_End", 7);
	}

	//---------------------//

	public virtual void ShowPopup()
	{
		UnityEngine.Object o = Instantiate(popup, Vector3.zero, Quaternion.identity);
		
		// Each call replaces go with a new popup parented under this object.
		go = ObjectToGameObject(o);
		
		// set as child of current object
		
		go.transform.parent = transform;
	}	
	
	//---------------------//
	
	public virtual void Show_End()
	{
		if( go == null ) { return; }		
		go.BroadcastMessage("InvokeEndConversation", SendMessageOptions.DontRequireReceiver);			
	}	

	//---------------------------------------------------------------------(C)--

	private void OnCloseBtnDown()
	{		
		BroadcastMessage ("OnBlockGUI", true);
		// Pending Invokes are cancelled before Show_End is scheduled, so it survives.
		SendMessage("OnCancelAllInvokes");
		SendMessage("OnDestroyAllOpenInstances");
		Invoke ("Show_End", 0);		
		
		GameObject government = GameObject.Find ("/Government");
		
		if (government != null)
		{
			government.BroadcastMessage ("OnBlockGUI", true, SendMessageOptions.DontRequireReceiver);
			government.SendMessage ("OnCancelAllInvokes");
			government.SendMessage ("OnDestroyAllOpenInstances");
			government.SendMessage ("Show_End");
			
			// Only Government is told OnStartOrEndLevel, so the level flow stays with it.
			government.SendMessage ("OnStartOrEndLevel");
		}
	}		

	//---------------------//
	
	private void OnCancelAllInvokes()
	{
		CancelInvoke();
	}
	
	private void OnDestroyAllOpenInstances()
	{		
		foreach (UnityEngine.Object o in openInstances)
		{
			Destroy(o);
		}
	}
	
	//---------------------//
	
	public virtual GameObject ObjectToGameObject(UnityEngine.Object obj)
	{
		// Expects a Transform; any other type throws InvalidCastException.
		Transform tt =  (Transform) obj;
							
		return tt.gameObject;
	}		
}

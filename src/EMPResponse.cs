/*
 * Attaching it has no effect; its Start and OnDisable bodies are empty.
 */
using UnityEngine;

public class EMPResponse : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void OnDisable ()
	{
	
	}
}

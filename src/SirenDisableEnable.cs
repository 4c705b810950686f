/*
 * Hides or shows this object's renderer when it receives the siren disable or enable message.
 */
using UnityEngine;

public class SirenDisableEnable : MonoBehaviour
{
	void OnDisableSiren ()
	{
		renderer.enabled = false;
	}
	
	void OnEnableSiren ()
	{
		renderer.enabled = true;
	}
}

using UnityEngine;

public class LightLogic : MonoBehaviour
{	
	void Awake()
	{
		// if flare is used on the server we won't see it
		if (!Network.isServer)
		{
			float x = transform.rotation.eulerAngles.x;
			float y = transform.rotation.eulerAngles.y;
			float z = transform.rotation.eulerAngles.z;
			transform.rotation = Quaternion.Euler(x, y+180, z);
		}	
	}
}

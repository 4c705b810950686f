using UnityEngine;

public class KeepAspect : MonoBehaviour
{
	// store the orig scale here
	Vector3 origScale = Vector3.one;
	
	void Awake()
	{
		// get local scale
		origScale = transform.localScale;
		
		// trigger update
		Update();
	}
	
	void Update ()
	{
		float width = Screen.width;
		float height = Screen.height;
		
		// apply scale
		transform.localScale = new Vector3((origScale.x * height / width), origScale.y * 1, origScale.z * 1);
	}
}

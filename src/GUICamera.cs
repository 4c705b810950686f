using UnityEngine;

class GUICamera : MonoBehaviour
{
  void Awake()
  {
    // Do not destroy the camera on load:
    DontDestroyOnLoad( gameObject );
		camera.active = false;
  }

	void OnLevelWasLoaded(int level)
	{
		if (Application.loadedLevelName == "empty" || Application.loadedLevelName == "loader")
			camera.active = true;
		else
			camera.active = false;	
	}
}

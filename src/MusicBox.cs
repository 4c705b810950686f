/*
 * A persistent singleton that starts the background track one second after Start by asking
 * SoundController to play it by name.
 */
using UnityEngine;

public class MusicBox : MonoBehaviour{
	
	static private MusicBox instance;
	
	private void Awake() {
		DontDestroyOnLoad(this.gameObject);
		if(instance != null) {
			Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			Destroy(this);
			return;
		}
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		// Invoke looks the method up by name, so PlayMusicIfNotPlaying must keep that name.
		Invoke("PlayMusicIfNotPlaying", 1.0f);
	}
	
	public static MusicBox GetInstance() {
		if(instance == null) {
			Debug.LogError("Attempt to access instance of MonoBehaviour singleton earlier than Start or without it being attached to a GameObject.");
		}
		return instance;
	}
	
	public void PlayMusicIfNotPlaying() {
		SoundController.GetInstance().PlaySound("Beat synth rhythmic dirty techno 01_SFXBible_ss00384");
	}
}

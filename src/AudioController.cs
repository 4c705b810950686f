/*
 * Keeps a single, scene-persistent registry of audio sources, grouped into GUI, robot/object and
 * music lists, and drives their volumes from two 0–100 settings. Sources join the registry through
 * AddSoundFile, which AddAudioToController calls at Start for its own source. The volume setters
 * and the OnChangingUserData message rewrite every registered source in the matching lists. Every
 * 0.1 seconds, Update drops destroyed sources and lowers the GUI and robot lists separately, based
 * on how many of their sources are playing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On Start, registers this object's audio source under the inspector-chosen type. GetInstance
/// returns null until some AudioController has run Awake, so a controller must already exist when
/// this starts.
/// </summary>
public class AddAudioToController : MonoBehaviour {
	public AudioType type = AudioType.AudioRobot;
	
	// Use this for initialization
	void Start () {
		AudioController.GetInstance().AddSoundFile(audio,type);
	}
}

public class AudioController : MonoBehaviour {
	private class AudioNode{
		public AudioSource source;
		public AudioType type;
	}
	
	
	private static AudioController instance;
	
	
	/// <summary>
	/// Both volumes are percentages and are divided by 100 before being written to
	/// AudioSource.volume, so 50 becomes 0.5.
	/// </summary>
	public int soundVolume = 100;
	public int musicVolume = 50;
	
	List<AudioNode> audioNodesGUI = new List<AudioNode>();
	List<AudioNode> audioNodesRobot = new List<AudioNode>();
	List<AudioNode> audioNodesMusic = new List<AudioNode>();
	
	
	void Awake()
	{
	  
	    DontDestroyOnLoad(this);
	
	    if (instance != null)
	      {
	         Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
	
	         // Destroy(this) removes only the duplicate component, so the instance that registered
	         // first stays the singleton.
	         Destroy(this);
	
	         return;
	      }
	
	    instance = this;
	}
	
	
	public static AudioController GetInstance(){
	
		return instance;
	}
	
	/// <summary>
	/// The time of the last ducking pass and the interval that throttles Update's work to about ten
	/// times per second.
	/// </summary>
	float timeLastUpdate = Time.time;
	float timeUpdateIntervall = 0.1f;
	
	public void SetSoundVolume(int soundVolume)
	{
		this.soundVolume = soundVolume;
	
		for (int i = 0; i < audioNodesGUI.Count; i++) {
			if(audioNodesGUI[i] != null) {
				audioNodesGUI[i].source.volume = ((float)soundVolume) / 100;
			}
		}
		
		for (int i = 0; i < audioNodesRobot.Count; i++) {
			if(audioNodesRobot[i] != null) {
				audioNodesRobot[i].source.volume = ((float)soundVolume) / 100;
			}
		}
	}
	
	public int GetSoundVolume()
	{
	  return soundVolume;
	}
	
	public void SetMusicVolume(int musicVolume)
	{
	   this.musicVolume = musicVolume;
	   
	   for (int i = 0; i < audioNodesMusic.Count; i++) {
			if(audioNodesMusic[i] != null) {
				audioNodesMusic[i].source.volume = ((float)musicVolume) / 100;
			}
		}
	}
	
	public int GetMusicVolume()
	{
	  return musicVolume;
	}
	
	public void AddSoundFile(AudioSource source, AudioType type)
	{
		AudioNode node = new AudioNode();
		node.source = source;
		node.type = type;
		
		if(type == AudioType.AudioGUI) {
			node.source.volume = ((float)soundVolume) / 100;
			audioNodesGUI.Add(node);
		}
		else if(type == AudioType.AudioRobot || type == AudioType.AudioObjects) {
			node.source.volume = ((float)soundVolume) / 100;
			audioNodesRobot.Add(node);
		}
		else if(type == AudioType.AudioMusic) {
			node.source.volume = ((float)musicVolume) / 100;
			audioNodesMusic.Add(node);
		}
	}
	
	
	// Packet Callbacks
	void OnGameOver()
	{		
	}
	
	/// <summary>
	/// Applies both volume settings from user data, refreshing every registered source.
	/// </summary>
	void OnChangingUserData(PodUserData data)
	{
	   SetSoundVolume(data.soundVolume);
	   SetMusicVolume(data.musicVolume);
	}
	
	
	void Update()
	{
		// Each pass removes entries whose source is gone, then ducks the list. It starts from the
		// sound volume and subtracts 0.1 per playing source. For example, volume 100 with three
		// GUI sources playing gives 1.0 − 0.3 = 0.7.
		if((Time.time - timeLastUpdate) > timeUpdateIntervall) {
			
			timeLastUpdate = Time.time;
			
			float tempSoundVolume = ((float)soundVolume) / 100;
			
			for (int i = 0; i < audioNodesGUI.Count; i++) {
				
				AudioSource source = (audioNodesGUI[i] == null) ? null : audioNodesGUI[i].source;
				
				if(source == null) {
					audioNodesGUI.RemoveAt(i);
					continue;
				}
				
				source.volume = ((float)soundVolume) / 100; // need to be refreshed
				
				if(audioNodesGUI[i].source.isPlaying) {
					tempSoundVolume -= 0.1f;
				}
			}
			
			// The clamp keeps the result at or above zero when ten or more sources are playing.
			if(tempSoundVolume < 0)
				tempSoundVolume = 0f;
			
			// The ducked value is written to every remaining source, idle or playing, after the
			// count is known. Music sources are never ducked here.
			for (int i = 0; i < audioNodesGUI.Count; i++) {
				if(audioNodesGUI[i].source != null) {
					audioNodesGUI[i].source.volume = tempSoundVolume; // need to be refreshed
				}
			}
			
			/////////////
			
			float tempSoundVolumeRobot = ((float)soundVolume) / 100;
			
			for (int i = 0; i < audioNodesRobot.Count; i++) {
				
				AudioSource source = (audioNodesRobot[i] == null) ? null : audioNodesRobot[i].source;
				
				if(source == null) {
					audioNodesRobot.RemoveAt(i);
					continue;
				}
				
				source.volume = ((float)soundVolume) / 100; // need to be refreshed
				
				if(audioNodesRobot[i].source.isPlaying) {
					tempSoundVolumeRobot -= 0.1f;
				}
			}
			
			if(tempSoundVolumeRobot < 0)
				tempSoundVolumeRobot = 0f;
			
			for (int i = 0; i < audioNodesRobot.Count; i++) {
				if(audioNodesRobot[i].source != null) {
					audioNodesRobot[i].source.volume = tempSoundVolumeRobot; // need to be refreshed
				}
			}
		}
	}
}

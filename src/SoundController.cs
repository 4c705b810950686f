/*
 * Keeps a persistent pool of AudioSources, six per sound clip and one looping source per music
 * clip, as children of one object that follows the current camera. Volumes are held as 0 to 100
 * and applied as 0 to 1, and user data changes push new values into every source. PlaySound looks
 * a clip up by name, takes the first idle source in its pool and halves the volume when the same
 * name played less than 0.3 seconds before.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundController : MonoBehaviour 
{

	private static SoundController instance;
	private Transform cameraT;

    public AudioClip[] clips;
	public AudioClip[] musicClips;
	private List<SoundFile> sounds = new List<SoundFile>();
	private List<SoundFile> musics = new List<SoundFile>();
	/// <summary>
	/// Upper bound on overlapping plays of one sound; a seventh request while all six sources are
	/// playing is dropped.
	/// </summary>
	private int maxTimesAtOncePerSound = 6;
	private float timeForNormalization = 0.3f;

	public int soundVolume = 100;
	public int musicVolume = 50;
	
	public class SoundFile //the class that i use for keeping the audio sources
	{
		public string name;
		public List<GameObject> gos = new List<GameObject>(); //keep the array in case i need to set up more varied sounds
		public float timeLastPlay = 0;
		
		public SoundFile(string name)
		{
			this.name = name;
		}
	}
	
	public static SoundController GetInstance()
	{
		return instance;
	}
	
	// Use this for initialization
	void Awake () 
	{
		// A second copy logs an error and removes its own component, so the first instance keeps
		// serving GetInstance.
		DontDestroyOnLoad(this.gameObject);

		if (instance != null)
        {
            Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			Destroy(this);		
			return;
		}		
		instance = this;
		
		for( int i = 0; i < clips.Length; i++ ) //get all the sounds in the editor
		{
			AudioClip clip = clips[i];
			if( clip != null )
			{
				//create new sound file
				SoundFile sf = new SoundFile( clip.name );
				//create x amount of audio sources with these sounds
				for( int j = 0; j < maxTimesAtOncePerSound; j++ )
				{
					GameObject go = new GameObject(clip.name + "_" + j);
					go.transform.position = Vector3.zero;
					go.transform.parent = this.transform;
					go.AddComponent( typeof(AudioSource) );
					go.audio.playOnAwake = false;
					go.audio.clip = clip;
					// Example: soundVolume 100 gives 1.0, and the default music volume of 50 gives
					// 0.5.
					go.audio.volume = soundVolume / 100f;
					sf.gos.Add(go);
				}
				//add the full file to the list
				sounds.Add(sf);
			}
		}
		
		for( int i = 0; i < musicClips.Length; i++ ) 
		{
			AudioClip clip = musicClips[i];
			if( clip != null )
			{
				//create new sound file
				SoundFile sf = new SoundFile( clip.name );
					GameObject go = new GameObject(clip.name);
					go.transform.position = Vector3.zero;
					go.transform.parent = this.transform;
					go.AddComponent( typeof(AudioSource) );
					go.audio.playOnAwake = false;
					go.audio.clip = clip;		
					// Rolloff zero keeps music volume from falling with distance from the
					// listener.
					go.audio.rolloffFactor = 0f;
					go.audio.volume = musicVolume / 100f;
					go.audio.loop = true;
					sf.gos.Add(go);
				//add the full file to the list
				musics.Add(sf);
			}
		}			
	}
	
	public void SetSoundVolume(int soundVolume)
	{
		this.soundVolume = soundVolume;

		for( int i = 0; i < this.sounds.Count; i++ ) 
		{
			for( int j = 0; j < this.sounds[i].gos.Count; j++ )
			{
				// Every pooled source is updated, so sounds already playing change volume at once.
				this.sounds[i].gos[j].audio.volume = soundVolume / 100f;
			}
		}				
	}
    
	public int GetSoundVolume()
	{
		return this.soundVolume;
	}

	public void SetMusicVolume(int musicVolume)
	{
		this.musicVolume = musicVolume;

        for( int i = 0; i < this.musics.Count; i++ ) 
        {
            for( int j = 0; j < this.musics[i].gos.Count; j++ )
            {
				this.musics[i].gos[j].audio.volume = musicVolume / 100f;
            }
        }                        
	}
    
	public int GetMusicVolume()
	{
		return this.musicVolume;
	}		

	private void OnGameInited()
	{
		this.transform.position = Camera.main.transform.position;
	}

	private void OnChangingUserData(PodUserData data)
	{
		this.SetSoundVolume(data.soundVolume);
		this.SetMusicVolume(data.musicVolume);
	}
	
	private void OnCameraChanged(Transform cameraT)
	{
		this.cameraT = cameraT;
	}
	
	/// <summary>
	/// Moving the parent keeps every child source at the camera's position; with no camera set, the
	/// parent sits at the origin.
	/// </summary>
	private void FixedUpdate()
	{
		if (this.cameraT != null)
		{
			this.transform.position = cameraT.position;		
		}
		else
		{
			this.transform.position = Vector3.zero;
		}
	}
	
	private SoundFile GetSoundFile(string name)
	{
		// Sounds are searched before music, so a sound shadows a music clip of the same name, and
		// PlaySound can also start a music entry.
		for( int i = 0; i < this.sounds.Count; i++ )
		{
			if (this.sounds[i].name == name)
			{
				return this.sounds[i];
			}
		}
		
		for( int i = 0; i < this.musics.Count; i++ )
		{
			if (this.musics[i].name == name)
			{
				return this.musics[i];
			}
		}
				
		UnityEngine.Debug.Log("SoundController: " + name + ", no such audio clip. Add to SoundController!");
		return null;		                
	}
	
	public void PlaySound( string name )
	{
		SoundFile sf = GetSoundFile(name);
		if (sf == null)
		{
			return;
		}
		for( int i = 0; i < sf.gos.Count; i++ ) //get a unused source and play it
		{
			AudioSource audio = sf.gos[i].audio;
			
			if(!audio.isPlaying)
			{
				// Example: with soundVolume 80, a repeat within 0.3 seconds plays at 0.4 and
				// resets the timer, so rapid bursts stay at half volume.
				if(Time.time - sf.timeLastPlay < this.timeForNormalization) //for normalization
				{
					audio.volume = this.soundVolume / 100f; 
					audio.volume = audio.volume * 0.5f;
					sf.timeLastPlay = Time.time;
					audio.Play();
					break;
				}		
				

				sf.timeLastPlay = Time.time; //update for normalization
				// Volume is reset on each play because an earlier halved play leaves the source at
				// half volume.
				audio.volume = this.soundVolume / 100f; //in case the value has changed
				audio.Play();
				break;
			}
		}
	}
}

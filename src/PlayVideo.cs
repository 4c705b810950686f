/*
 * Plays a MovieTexture through a GUITexture and then moves to the "intro" level. A user data
 * change schedules playback after one second and the level load after twelve seconds, and Escape
 * loads the level at once. PlayMovie builds its display objects on first use and reuses them, and
 * a coroutine binds the texture and sound once the movie is running.
 */
using System.Collections;
using UnityEngine;

public class PlayVideo : MonoBehaviour
{
	public MovieTexture movie;
	public AudioSource movieAudio;
	private MovieTexture movieCurrent;
	private Camera movieCamera;
	private Transform moviePlane;
	private GUITexture movieGUITexture;

	/// <summary>
	/// Set once Escape triggers the load, so later frames return early and the level is not loaded
	/// a second time.
	/// </summary>
	private bool ready = false;

	private void OnChangingUserData(PodUserData data)
	{
		Invoke("PlayMovieInvoked", 1);
		Invoke("Load4sdkIntro", 12);
	}

	private void PlayMovieInvoked()
	{
		PlayMovie(movie, true);
	}

	private void Load4sdkIntro()
	{
		Application.LoadLevel("intro");
	}

	void Update()
	{
		if (this.ready)
		{     
			return;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{           
			Load4sdkIntro();
			this.ready = true;
		}
	}

	public bool PlayMovie(MovieTexture movie, bool upscale)
	{	
		if (movie != null)
		{
			// Playback is refused, returning false, when no main camera exists.
			if (movieCamera == null)
			{
				if (Camera.main != null)
				{
					movieCamera = Camera.main;
				}
				if (movieCamera == null)
				{
					return false;
				}
			}
			if (moviePlane == null)
			{
				// Scale zero makes the GUITexture's size come from pixelInset alone, and position
				// 0.5,0.5 centres it in the viewport.
				moviePlane = (new GameObject()).transform;
				moviePlane.position = new Vector3(0.5f, 0.5f, 1f);
				moviePlane.localScale = Vector3.zero;
				moviePlane.name = "Movie Plane";
				if (movieGUITexture == null)
				{
					movieGUITexture = moviePlane.gameObject.AddComponent<GUITexture>();
				}
				if (movieAudio == null)
				{
					movieAudio = moviePlane.gameObject.AddComponent<AudioSource>();
					movieAudio.playOnAwake = false;
				}
				// The half-transparent black full-screen backdrop is made only when the plane is
				// first created with upscale off.
				if (!upscale)
				{
					Transform backdrop = (new GameObject()).transform;
					backdrop.parent = this.moviePlane;
					Texture2D texture2D = new Texture2D(2, 2);
					texture2D.SetPixels(new Color[]

					{
						new Color(0f, 0f, 0f, 0.5f),
						new Color(0f, 0f, 0f, 0.5f),
						new Color(0f, 0f, 0f, 0.5f),
						new Color(0f, 0f, 0f, 0.5f)
					});

					texture2D.Apply();

					GUITexture guiTexture = backdrop.gameObject.AddComponent<GUITexture>();
					guiTexture.pixelInset = new Rect(-(Screen.width / 2), -(Screen.height / 2), Screen.width, Screen.height);
					backdrop.localPosition = new Vector3(0.5f, 0.5f, 0f);
					backdrop.name = "Movie Backdrop";
					backdrop.localScale = Vector3.one;
					guiTexture.texture = texture2D;
				}
			}
			else

				if (!moviePlane.gameObject.active)
				{
					moviePlane.gameObject.SetActiveRecursively(true);
				}
			
			if (!upscale)
			{
				movieGUITexture.pixelInset = new Rect(-(movie.width / 2), -(movie.height / 2), movie.width, movie.height);
				// Example: a 640x480 movie on a 1280x960 screen gives a scale of 0.5 by 0.5.
				moviePlane.localScale = new Vector3((float)movie.width / (float)Screen.width, (float)movie.height / (float)Screen.height, 1f);
			}
			else
			{
				movieGUITexture.pixelInset = new Rect(-(Screen.width / 2), -(Screen.height / 2), Screen.width, Screen.height);
			}

			// The coroutine starts before Play, so its first check sees a stopped movie and
			// yields; binding happens on a later frame once isPlaying is true.
			StartCoroutine(DoPlayMovie(movie));
			movie.Play();
			return true;
		}
		return false;
	}

	private IEnumerator DoPlayMovie(MovieTexture movie)
	{
		while (!movie.isPlaying)
		{
			yield return null;
		}
						
		movieCurrent = movie;
		movieGUITexture.texture = movieCurrent;
		movieAudio.clip = movie.audioClip;
		if (movieAudio.clip != null)
		{
			movieAudio.Play();
		}
		
		
		yield break;
	}
}

/*
 * The game's news, published on the Muse service: four entries, each "timestamp;title;text;link".
 * Fetched the way the SDK fetches the achievements (MuseBase.Achievement): Download starts the
 * request, DownloadStatus tells when it has finished and GetResponse gives the service's answer,
 * or a failed one when there is none (not fetched yet, or the service could not be reached).
 */
using UnityEngine;

public class News
{
	static News instance;
	
	WWW www;
	
	public static News GetInstance()
	{
		if (instance == null)
			instance = new News();
		return instance;
	}
	
	/// <summary>
	/// Asks the Muse service for the news. True: the request is under way.
	/// </summary>
	public bool Download()
	{
		www = new WWW(MuseBase.MuseGames.BasePath + "news");
		return true;
	}
	
	/// <summary>
	/// True once the last request has finished (also when there was none).
	/// </summary>
	public bool DownloadStatus()
	{
		return www == null || www.isDone;
	}
	
	public MuseBase.MuseResponse GetResponse()
	{
		MuseBase.MuseResponse response = null;
		if (www != null && www.isDone)
			response = MuseBase.MuseResponse.Handle(www);
		
		// no answer: a failed, empty response
		if (response == null)
			response = MuseBase.MuseResponse.Parse("");
		return response;
	}
}

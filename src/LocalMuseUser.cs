/*
 * Exposes the logged-in Muse user's id, name, full-version flag and photo, with guest fallbacks
 * when no user is set. On login success it clears the old photo and, if a user exists, starts a
 * coroutine that downloads the icon URL. Logout only clears the photo.
 */
using UnityEngine;
using System.Collections;

using MuseBase;

public class LocalMuseUser : MonoBehaviour
{
    static LocalMuseUser localUser;
    public static LocalMuseUser Data {	        get { return localUser; }	    }
    /// <summary>
    /// -1 stands for no logged-in user.
    /// </summary>
    public long Id {	        get { return MuseGames.User != null ? MuseGames.User.Id : -1; }	    }
    public string Name {	        get { return MuseGames.User != null ? MuseGames.User.Name : "Guest"; }	    }
    public bool HasFullVersion {	        get { return MuseGames.Game != null && MuseGames.Game.FullVersionPurchased; }	    }
    public string PhotoUrl {	        get { return MuseGames.User != null ? MuseGames.User.IconUrl : MuseGames.BasePath + "images/common/defaultProfile.png"; }	    }

    Texture2D _photo;
    
    public Texture2D guestImage;
    public Texture2D Photo
    {
        get
        {
            return _photo == null ? guestImage : _photo;
        }
    }

    
    void Awake()
    {
        localUser = this;
    }

    public void OnLoginSuccess()
    {
        Debug.Log("LocalMuseUser.OnLoginSuccess");

        SetPhoto(null);

        if (MuseGames.User != null)
            StartCoroutine(LoadPhoto());
        else
            SetPhoto(null);
    }

    public void OnLogout()
    {
        SetPhoto(null);
    }

    /// <summary>
    /// Destroys the previous texture before replacing it, so repeated logins don't leave old
    /// textures in memory. Passing null makes Photo fall back to guestImage.
    /// </summary>
    void SetPhoto(Texture2D photo)
    {
        if (_photo != null)
            DestroyImmediate(_photo);

        _photo = photo;
    }

    IEnumerator LoadPhoto()
    {
        // start a download of the given URL
        WWW www;
        // The request starts on construction, and the coroutine resumes once the download
        // finishes.
        www = new WWW(MuseGames.User.IconUrl);
        Debug.Log(www.url);
        // Wait for download to complete
        yield return www;
 
        // assign texture
        if (www.error == null && www.data != null)
            SetPhoto(www.texture);
    }


}

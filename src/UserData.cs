/*
 * Holds one player's identity: a persistent UserKey plus a persona name and avatar link that
 * arrive later and are announced through events. Setting either string fires its event only when
 * the value changes. Subscribing to either event calls the new handler at once if the value is
 * already non-empty, so late subscribers still see the current state. Equality and hashing rest
 * solely on the key, so two instances for the same key match in hash tables. A static slot records
 * which instance is the local user.
 */
using System;

public delegate void PersonaLoadedHandler(UserDataEvent e);
public delegate void AvatarUrlLoadedHandler(UserDataEvent e);
public delegate void UserLoadFailedHandler(UserDataErrorEvent e);

public abstract class UserData : IUserData
{
    private static UserData localUser;

    private string personaName;
    private string avatarUrl;
    private bool isLocalUser;

    /// <summary>
    /// Persona, aka , name of gamer
    /// </summary>
    public string PersonaName
    {
        get { return personaName; }
        internal set
        {
            // Assigning the value it already holds raises nothing, and null against null counts as
            // unchanged.
            if (personaName != value)
            {
                personaName = value;
                ThrowPersonaEvent();
            }
        }
    }

    /// <summary>
    /// AvatarUrl
    /// </summary>
    public string AvatarUrl
    {
        get { return avatarUrl; }
        internal set
        {
            if (avatarUrl != value)
            {
                avatarUrl = value;
                ThrowAvatarEvent();
            }
        }
    }

    /// <summary>
    /// Is this users the current user?
    /// </summary>
    public bool IsLocalUser
    {
        get { return isLocalUser; }
        protected set { isLocalUser = value; }
    }

    private PersonaLoadedHandler PersonaEventStorage;
    public event PersonaLoadedHandler PersonaLoaded
    {
        add
        {
            PersonaEventStorage += value;
            // A handler added after the name is known is called right away with a fresh event,
            // besides being stored for later changes; a null or empty name skips this call.
            if (PersonaName != null && PersonaName.Length > 0)
            {
                value(new UserDataEvent(this));
            }
        }
        remove
        {
            PersonaEventStorage -= value;
        }
    }

    private AvatarUrlLoadedHandler AvatarEventStorage;
    public event AvatarUrlLoadedHandler AvatarUrlLoaded
    {
        add
        {
            AvatarEventStorage += value;
            if (AvatarUrl != null && AvatarUrl.Length > 0)
            {
                value(new UserDataEvent(this));
            }
        }
        remove
        {
            AvatarEventStorage -= value;
        }
    }

    UserKey rawUser;
    /// <summary>
    /// Low-level key
    /// identifying universe and user.
    /// It's guaranteed to be persistent.
    /// </summary>
    public UserKey RawUser
    {
        get { return rawUser; }
        private set { rawUser = value; }
    }

    public UserData(UserKey rawUser)
    {
        RawUser = rawUser;
        // Both fields start null, so these assignments compare equal and fire no event.
        PersonaName = null;
        AvatarUrl = null;
    }

    internal virtual void SignalPersonaChanged() { }
    internal virtual void SignalAvatarChanged() { }

    /// <summary>
    /// Note: 
    /// This way an event is accessed Thread-Safe
    /// Other variants like checking eb or making a local
    /// copy of eb and return the copy won't work, since
    /// the out product is an OLD state of eb and might
    /// bring your backend into trouble.
    /// </summary>
    private UserLoadFailedHandler eb;
    public event UserLoadFailedHandler LoadFailed
    {
        add
        {
            lock (this)
            {
                eb += value;
            }
        }
        remove
        {
            lock (this)
            {
                eb -= value;
            }
        }
    }

    /// <summary>
    /// Runs the stored handlers on the calling thread; with none attached nothing happens.
    /// </summary>
    protected void ThrowPersonaEvent()
    {
        if (PersonaEventStorage != null)
        {
            PersonaEventStorage(new UserDataEvent(this));
        }
    }

    protected void ThrowAvatarEvent()
    {
        if (AvatarEventStorage != null)
        {
            AvatarEventStorage(new UserDataEvent(this));
        }
    }

    public static UserData LocalUser
    {
        get { return localUser; }
        internal set { localUser = value; }
    }

    /// <summary>
    /// Delegates to the key so that hashing agrees with Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return RawUser.GetHashCode();
    }

    /// <summary>
    /// Any UserData with an equal key counts as equal, whatever its names or local-user flag.
    /// </summary>
    public override bool Equals(object o)
    {
        return o != null
          && o is UserData
          && ((UserData)o).RawUser.Equals(this.RawUser);
    }

}

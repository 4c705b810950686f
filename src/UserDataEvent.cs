/// <summary>
/// Event payload naming the UserData whose persona or avatar data was set; only subclasses may
/// replace it.
/// </summary>
public class UserDataEvent
{
    private UserData user;
    /// <summary>
    /// The user the personadata has been filled in.
    /// </summary>
    public UserData User
    {
        get { return user; }
        protected set { user = value; }
    }

    public UserDataEvent(UserData user)
    {
        User = user;
    }
}

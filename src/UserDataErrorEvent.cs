/*
 * Extends the user event with a failure description and, when the failure came from an exception,
 * that exception; WasException tells the two constructors apart.
 */
using System;

public class UserDataErrorEvent : UserDataEvent
{
    private string message;
    /// <summary>
    /// A description for the error.
    /// </summary>
    public string Message
    {
        get { return message; }
        protected set { message = value; }
    }

    private Exception cause;
    /// <summary>
    /// If the error was the result of an exception, this will be non-null
    /// </summary>
    public Exception Cause
    {
        get { return cause; }
        protected set { cause = value; }
    }

    /// <summary>
    /// Was this event the result of an error?
    /// </summary>
    public bool WasException
    {
        get { return Cause != null; }
    }

    /// <summary>
    /// Leaves Cause null, so WasException reports false.
    /// </summary>
    public UserDataErrorEvent(UserData user, string message)
        : base(user)
    {
        Message = message;
    }

    /// <summary>
    /// Cause must not be null, since its message is read to fill Message.
    /// </summary>
    public UserDataErrorEvent(UserData user, Exception cause)
        : base(user)
    {
        Cause = cause;
        Message = cause.Message;
    }
}

/// <summary>
/// A player's data (CorePass); implemented by UserData.
/// </summary>
public interface IUserData
{
}

// Stand-in for the Muse games SDK (MuseBase): a Muse user (the one signed in, or a row of a
// top-users list).
namespace MuseBase
{
    public class MuseUser
    {
        public long Id { get; private set; }
        public string Name { get; private set; }
        // Where the user's picture is downloaded from. The stand-in keeps no pictures, so the
        // download finds nothing and the game shows its guest picture.
        public string IconUrl { get; private set; }
        // The user's best score.
        public long Score { get; private set; }

        internal MuseUser(long id, string name, long score)
        {
            Id = id;
            Name = name;
            Score = score;
            IconUrl = MuseGames.BasePath + "images/users/" + id + ".png";
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

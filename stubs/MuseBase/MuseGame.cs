// Stand-in for the Muse games SDK (MuseBase): what the service knows about this game. The copy
// on this machine is not paid for, and nothing here can change that.
namespace MuseBase
{
    public class MuseGame
    {
        internal MuseGame()
        {
        }

        // The service's name for the game; the stand-in holds no catalogue, so a plain one.
        public string Title { get { return "the game"; } }

        public bool FullVersionPurchased { get { return false; } }
    }
}

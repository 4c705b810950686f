// Stand-in for the Muse games SDK (MuseBase): what the service knows about this game. The copy
// on this machine is not paid for, and nothing here can change that.
namespace MuseBase
{
    public class MuseGame
    {
        internal MuseGame()
        {
        }

        // The game's own name for itself (Locale, TUTORIAL_00_TITLE).
        public string Title { get { return "Power Of Defense"; } }

        public bool FullVersionPurchased { get { return false; } }
    }
}

// Stand-in for the Muse games SDK (MuseBase): what the user owns of this game.
namespace MuseBase
{
    public static class UserItem
    {
        // True unless the full version was bought, which it never is here.
        public static bool DemoVersion()
        {
            return !MuseGames.Game.FullVersionPurchased;
        }
    }
}

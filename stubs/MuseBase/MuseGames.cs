// Stand-in for the Muse games SDK (MuseBase): the SDK's entry point (service, game, signed-in
// user). There is no Muse server: Initialize gives a download that finds no service (its site is
// a folder on this machine, see MuseBaseAPI.LocalStore), so the game goes on offline; signing in
// happens on this machine (LoginManager).
using UnityEngine;
using MuseBaseAPI;

namespace MuseBase
{
    public static class MuseGames
    {
        static readonly MuseGame game = new MuseGame();
        static MuseUserData userData;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            UnityEngine.StandIn.Engine.OnReset += Reset;
        }

        static void Reset()
        {
            User = null;
            userData = null;
            LoginManager.ClearStatus();
            Achievement.Reset();
            LeaderboardEntry.Reset();
            LocalStore.Reset();
        }

        // The Muse site: the stand-in's folder on this machine (a file:// URL ending in "/").
        public static string BasePath { get { return LocalStore.SiteUrl; } }

        public static MuseGame Game { get { return game; } }

        // The signed-in user; null for a guest.
        public static MuseUser User { get; private set; }

        // The signed-in user's data (an empty record that keeps nothing for a guest).
        public static MuseUserData UserData
        {
            get
            {
                long id = User != null ? User.Id : 0;
                if (userData == null || userData.UserId != id)
                    userData = new MuseUserData(id);
                return userData;
            }
        }

        // Asks the service for the game's settings. The download fails: no service answers.
        public static WWW Initialize(string key, string secret)
        {
            return new WWW(BasePath + "initialize");
        }

        // Takes over the settings of the service's answer to Initialize. The service never
        // answers, so this is never reached.
        public static void InitializeHandler(MuseResponse response)
        {
        }

        // Signs in again the user of an earlier session while the service cannot be reached.
        // The stand-in keeps no sessions (and no passwords), so there is nobody to sign in: false.
        public static bool OfflineLogin()
        {
            return false;
        }

        // Forgets the signed-in user without telling the scene.
        public static void NullUser()
        {
            User = null;
        }

        internal static void SignIn(MuseUser user)
        {
            User = user;
        }
    }
}

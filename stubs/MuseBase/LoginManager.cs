// Stand-in for the Muse games SDK (MuseBase): signing in and out, and copy activation. Signing
// in happens on this machine: Login signs in under the name given (no password is checked or
// kept), LoginAsGuest plays as guest. Both tell every scene object OnLoginSuccess, Logout tells
// them OnLogout. Activating a copy with a serial code is always refused, and no reminder mail
// can be sent: the licence service is not here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using MuseBaseAPI;

namespace MuseBase
{
    public static class LoginManager
    {
        static string statusMessage = "";

        // Signing in finishes at once, so no sign-in is ever under way.
        public static bool LoggingIn { get { return false; } }

        // Signing in needs no connection here, so it never fails to connect.
        public static bool CannotConnect { get { return false; } }

        // The last message for the user (why something was refused), "" if none.
        public static string StatusMessage { get { return statusMessage; } }

        public static void ClearStatus()
        {
            statusMessage = "";
        }

        public static void Login(string username, string password)
        {
            string name = LocalStore.Clean(username);
            if (name.Length == 0)
            {
                statusMessage = "Please enter your username.";
                Tell("OnLoginFailure");
                return;
            }
            StoredUser stored = LocalStore.FindOrAdd(name);
            MuseGames.SignIn(new MuseUser(stored.Id, stored.Name, stored.BestScore()));
            statusMessage = "";
            Debug.Log("Muse: signed in as " + stored.Name);
            Tell("OnLoginSuccess");
        }

        public static void LoginAsGuest()
        {
            MuseGames.SignIn(null);
            statusMessage = "";
            Debug.Log("Muse: playing as guest");
            Tell("OnLoginSuccess");
        }

        public static void Logout()
        {
            MuseGames.SignIn(null);
            statusMessage = "";
            Debug.Log("Muse: signed out");
            Tell("OnLogout");
        }

        public static void Activate(string serial, string username, string password, string password2,
                                    bool existingAccount)
        {
            statusMessage = "This serial code cannot be activated: the Muse licence service is not available.";
            Debug.Log("Muse: activation refused");
            Tell("OnLoginFailure");
        }

        public static void SendReminderEmail(string address)
        {
            statusMessage = "No reminder can be sent: e-mail is not available here.";
        }

        // Sends the message to every scene object (those without a receiver ignore it).
        static void Tell(string message)
        {
            foreach (GameObject go in new List<GameObject>(Engine.SceneObjects))
            {
                if (go != null)
                    go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

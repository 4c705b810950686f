/*
 * Draws the standalone Muse login UI with Unity's immediate-mode GUI. It shows either a
 * full-screen login window or, when that is closed, a top-right strip with the user's name and
 * login or logout widgets. With serial registration enabled, the window moves between serial
 * entry, account creation or login, and a serial reminder, tracked by regStage. Otherwise it shows
 * a plain username and password form. Button presses call LoginManager, whose LoggingIn,
 * CannotConnect and StatusMessage decide what is enabled and shown. OnLoginSuccess closes the
 * window and OnLogout reopens it, while outside standalone builds the component disables itself.
 */
using UnityEngine;
using Muse.Tools;
using MuseBase;

public class MuseLoginWindow : MonoBehaviour
{
    static MuseLoginWindow _instance;
    public static MuseLoginWindow Instance { get { return _instance; } }
    /// <summary>
    /// False when there is no instance or the component is disabled, as in the web player, whatever
    /// the window itself reports.
    /// </summary>
    public static bool IsOpen { get { return Instance != null && Instance.enabled && Instance.loginWindow.IsOpen; } }
    public bool showLoginButton;
    public bool serialRegistrationEnabled = false;
    public bool standaloneDemoEnabled = false;
    public GUISkin assignSkin;
    /// <summary>
    /// Only x changes at runtime, each frame, to pin the 400x50 strip to the right edge of the
    /// screen.
    /// </summary>
    Rect userDataRect = new Rect(0, 0, 400, 50);
    MuseWindow loginWindow;
    /// <summary>
    /// Static so it persists across instances: only the first Awake restores a saved serial and
    /// leaves the window open, and later instances close it.
    /// </summary>
    static bool initialAwake = true;

    string username, password, serial, reminderAddress;
    bool registerExistingAccount;
    string password2 = "";

    /// <summary>
    /// Defaults to Serial, the enum's first value, unless Awake finds a saved serial code.
    /// </summary>
    RegistrationStage regStage;

    public enum RegistrationStage
    {
        Serial,
        Account,
        Reminder,
    }

    /// <summary>
    /// Finish needs no login in progress and a non-empty serial, username and password. The
    /// confirmation password is required only when creating a new account, since its field is
    /// hidden for existing accounts.
    /// </summary>
    bool EnableActivation
    {
        get
        {
            return (!LoginManager.LoggingIn && serial.Length > 0 && username.Length > 0 && password.Length > 0
                    && (registerExistingAccount || password2.Length > 0));
        }
    }

    // Use this for initialization
    void Awake()
    {
        _instance = this;

        loginWindow.Vertical = MuseWindow.Position.Center;
        loginWindow.Horizontal = MuseWindow.Position.Center;
        // LoginPopup becomes the callback MuseWindow uses to draw the window contents, receiving
        // the window id.
        loginWindow.Function = LoginPopup;
        loginWindow.layering = MuseWindow.Depth.Front;

        // Disabling the component also stops OnGUI, and IsOpen reports false from then on.
        if (!MuseConfig.IsStandalone)
        {
            Debug.Log("No login needed in web player");
            enabled = false;
            loginWindow.Close();
        }
        else
        {
            if (initialAwake)
            {
                if (serialRegistrationEnabled)
                {
                    // A serial saved under "SerialCode" skips the serial step and goes straight to
                    // logging in with an existing account.
                    serial = PlayerPrefs.GetString("SerialCode", "");
                    if (serial.Length > 0)
                    {
                        regStage = RegistrationStage.Account;
                        registerExistingAccount = true;
                    }
                }
            }
            else
            {
                loginWindow.Close();
            }
        }
        
        // Cleared after the first Awake in any build, so later instances skip the PlayerPrefs
        // lookup.
        initialAwake = false;
    }

	void OnGUI()
	{
        GUI.skin = assignSkin;
        // Nothing is drawn until MuseConfig reports it is initialized; the skin is still assigned
        // first.
        if (!MuseConfig.Initialized) return;

        if(loginWindow.IsOpen)
        {
            loginWindow.Draw();
        }
        else
        {
            if (showLoginButton)
            {
                // top right corner
                userDataRect.x = Screen.width - userDataRect.width;
                GUILayout.BeginArea(userDataRect);
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();

                // Offline state takes priority: a cached user's name is shown if there is one, and
                // neither login nor logout is offered.
                if (LoginManager.CannotConnect)
                {
                    if (MuseGames.User != null)
                    {
                        GUILayout.Label(MuseText.Welcome + MuseGames.User.Name + " (offline)", "LoginWelcome");
                    }
                    else
                    {
                        GUILayout.Label("Offline", "LoginWelcome");
                    }
                }
                else
                {
                    // During a login only a progress label shows. A logged-in user gets a logout
                    // widget, and a guest gets a widget that opens the login window.
                    if (LoginManager.LoggingIn)
                    {
                        GUILayout.Label("Logging in to Muse...", "LoginWelcome");
                    }

                    else if (MuseGames.User != null)
                    {
                        GUILayout.Label(MuseText.Welcome + MuseGames.User.Name, "LoginWelcome");

                        if (GUILayout.Button("", "MuseLogoutWidget"))
                            LoginManager.Logout();
                    }
                    else
                    {
                        GUILayout.Label(MuseText.Welcome + "Guest", "LoginWelcome");
                        if (GUILayout.Button("", "MuseWidget"))
                            loginWindow.Open();
                    }
                }

                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            }
        }
	}

    

    void SerialCodeBlock()
    {
        GUILayout.Label("Enter your Serial Code", "LoginHeaders");
        GUILayout.Space(10);

        GUILayout.Label("Please enter your serial code and register a username and password (or login with your existing account).", "WelcomeText");

        GUILayout.Space(20);
        GUILayout.BeginHorizontal(GUILayout.Width(340));
        GUILayout.Label("Serial Code", "LoginHeaders");
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("I forgot this", "ForgotText"))
            regStage = RegistrationStage.Reminder;
        GUILayout.EndHorizontal();
        // Input is capped at 200 characters. The returned string replaces the field each frame,
        // which is how immediate-mode GUI keeps typed text.
        serial = GUILayout.TextField(serial, 200, "LoginTextBox", GUILayout.Width(340), GUILayout.MinHeight(40));
        GUILayout.Space(20);

        // Both account buttons stay greyed out until a serial is typed, and GUI.enabled is
        // restored before the optional demo button.
        GUI.enabled = serial.Length > 0;

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("Create a username & password", "GreenButton", GUILayout.ExpandWidth(false)))
        {
            registerExistingAccount = false;
            regStage = RegistrationStage.Account;
        }
        GUILayout.EndHorizontal();

        GUILayout.Space(20);

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("I already have a\n Muse Games account", "GrayButton"))
        {
            registerExistingAccount = true;
            regStage = RegistrationStage.Account;
        }
        GUILayout.EndHorizontal();

        GUI.enabled = true;

        GUILayout.FlexibleSpace();

        if (standaloneDemoEnabled)
        {
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUI.enabled = !LoginManager.LoggingIn;
            if (GUILayout.Button("No thanks, I'll play the DEMO version", "GrayButton"))
            {
                LoginManager.LoginAsGuest();
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
    }

    void UnlockAccountBlock()
    {
        // Existing accounts get one 320-wide password field. New accounts split the row into two
        // 150-wide fields for password and confirmation.
        int width = 320;

        if (registerExistingAccount)
        {
            GUILayout.Label("Login with your Muse account", "LoginHeaders");
        }
        else
        {
            width = 150;
            GUILayout.Label("Create an account", "LoginHeaders");
        }

        GUILayout.Label("Your account is used to conveniently manage and", "WelcomeText");
        GUILayout.BeginHorizontal();
        GUILayout.Label("track your purchased games from ", "WelcomeText");
        if (GUILayout.Button("MuseGames.com", "WelcomeLink"))
            Application.OpenURL(MuseGames.BasePath);
        GUILayout.EndHorizontal();
        GUILayout.Space(20);
        GUILayout.Label("Username", "LoginHeaders");
        username = GUILayout.TextField(username, 200, "LoginTextBox", GUILayout.Width(320), GUILayout.MinHeight(40));
        GUILayout.Space(20);

        GUILayout.BeginHorizontal();

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Password", "LoginHeaders");
        if (registerExistingAccount)
        {
            if (GUILayout.Button("Forget your password?", "ForgotText"))
                Application.OpenURL(MuseGames.BasePath);
        }
        GUILayout.EndHorizontal();
        
        password = GUILayout.PasswordField(password, '*', 200, "LoginTextBox", GUILayout.Width(width), GUILayout.MinHeight(40));
        
        GUILayout.EndVertical();
        GUILayout.Space (20);

        // The confirmation field appears only when creating a new account.
        if (!registerExistingAccount)
        {
            GUILayout.BeginVertical();

            GUILayout.BeginHorizontal();
            GUILayout.Label("again", "LoginHeaders");
            GUILayout.EndHorizontal();
            password2 = GUILayout.PasswordField(password2, '*', 200, "LoginTextBox", GUILayout.Width(width), GUILayout.MinHeight(40));

            GUILayout.EndVertical();
        }

        GUILayout.EndHorizontal();

        GUILayout.Space(20);

        GUILayout.BeginHorizontal();

        // Back clears LoginManager's status so a message from this step is not left under the
        // serial step.
        if (GUILayout.Button("Back", "GrayButton"))
        {
            LoginManager.ClearStatus();

            regStage = RegistrationStage.Serial;
        }

        GUILayout.FlexibleSpace();

        GUI.enabled = EnableActivation;
        if(GUILayout.Button("Finish", "LoginButton", GUILayout.ExpandWidth(false)))
        {
            // password2 is sent in both cases, even when its field is hidden and holds whatever
            // was typed earlier.
            LoginManager.Activate(serial ,username, password, password2, registerExistingAccount);
        }

        GUILayout.EndHorizontal();

        GUI.enabled = true;
    }

    void LoginBlock()
    {
        GUILayout.Label("", "LoginToMuse");
        GUILayout.BeginHorizontal();
        GUILayout.Space(20);
        GUILayout.BeginVertical();
        if (MuseGames.Game != null)
        {
            GUILayout.Label("Please enter your MuseGames.com username and password to activate your copy of " + MuseGames.Game.Title + ".",
                        "WelcomeText");
        }
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.Space(20);
        
        GUI.enabled = !LoginManager.LoggingIn;

        // Enter is handled before the text fields are drawn, so Use() marks the event as used and
        // the fields never receive it. Return, keypad Enter, newline, carriage return and
        // character code 3 all count.
        if (Event.current.type == EventType.KeyDown)
        {

            if (Event.current.keyCode == KeyCode.Return
             || Event.current.keyCode == KeyCode.KeypadEnter
             || Event.current.character == '\n'
             || Event.current.character == '\r'
             || Event.current.character == 3)
            {
                if (!LoginManager.LoggingIn && username != "" && password != "")
                {
                    LoginManager.Login(username, password);
                }
                // The key is consumed whether or not a login started, so Enter with an empty field
                // does nothing further.
                Event.current.Use();
            }
        }

        GUILayout.Label(MuseText.Username, "LoginHeaders");
        username = GUILayout.TextField(username, 200, "LoginTextBox", GUILayout.Width(320), GUILayout.MinHeight(40));
        GUILayout.Space(20);
        GUILayout.BeginHorizontal();
        GUILayout.Label(MuseText.Password, "LoginHeaders");
        GUILayout.FlexibleSpace();
        if (GUILayout.Button(MuseText.ForgotYourPassword, "ForgotText"))
        {
            Application.OpenURL(MuseGames.BasePath);
        }
        GUILayout.EndHorizontal();
        password = GUILayout.PasswordField(password, '*', 200, "LoginTextBox", GUILayout.Width(320), GUILayout.MinHeight(40));
        GUILayout.Space(20);
        GUILayout.BeginHorizontal();

        GUI.enabled = !LoginManager.LoggingIn;
        if (GUILayout.Button(MuseText.Quit, "QuitButton"))
        {
            Application.Quit();
        }
        GUILayout.FlexibleSpace();

        // The Login button needs both fields non-empty, the same check the Enter key uses above.
        GUI.enabled = !LoginManager.LoggingIn && username != "" && password != "";
        if (GUILayout.Button(MuseText.Login, "LoginButton"))
        {
            LoginManager.Login(username, password);
        }
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();
        
        // Guest play is offered only when standaloneDemoEnabled is set.
        if (standaloneDemoEnabled)
        {
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUI.enabled = !LoginManager.LoggingIn;
            if (GUILayout.Button("Play Demo", "QuitButton"))
            {
                LoginManager.LoginAsGuest();
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }

        // Restores GUI.enabled so the status label drawn after this block by LoginPopup is not
        // greyed out.
        GUI.enabled = true;
    }

    void ForgotSerialCodeBlock()
    {
        GUILayout.Label("Forgot your Serial Code?", "LoginHeaders");

        GUILayout.Space(20);

        if (MuseGames.Game != null)
            GUILayout.Label("Enter the e-mail address you used to purchase " + MuseGames.Game.Title +
                            ".  Your serial code will be re-sent to that address.", "WelcomeText");

        GUILayout.Space(20);
        GUILayout.Label("E-Mail", "LoginHeaders");
        reminderAddress = GUILayout.TextField(reminderAddress, 200, "LoginTextBox", GUILayout.Width(320), GUILayout.MinHeight(40));
        GUILayout.Space(20);
        GUILayout.BeginHorizontal();

        GUI.enabled = !LoginManager.LoggingIn;
        if (GUILayout.Button("Back", "GrayButton"))
        {
            LoginManager.ClearStatus();
            regStage = RegistrationStage.Serial;
            // Clearing the address means returning to this step starts with an empty field.
            reminderAddress = "";
        }

        GUILayout.FlexibleSpace();

        // Send Reminder requires a non-empty address and no request already running.
        GUI.enabled = !LoginManager.LoggingIn && reminderAddress.Length > 0;
        if (GUILayout.Button("Send Reminder", "GreenButton", GUILayout.ExpandWidth(false)))
        {
            LoginManager.SendReminderEmail(reminderAddress);
        }
        GUILayout.EndHorizontal();
    }

    void LoginPopup(int id)
    {
        // The area covers the whole screen, and flexible space on both sides centres the 320-wide
        // content column.
        Rect learnMoreArea = new Rect(0, 0, Screen.width, Screen.height);

        GUILayout.BeginArea(learnMoreArea, "", "LoginWindow");
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("", "MuseWidget");
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal(GUILayout.Width(320));
        GUILayout.BeginVertical(GUILayout.Width(320));
        GUILayout.FlexibleSpace();

        // With serial registration, the stage set by the block buttons chooses what is drawn next
        // frame. Without it, only the plain login form is shown.
        if (serialRegistrationEnabled)
        {
            switch (regStage)
            {
                case RegistrationStage.Serial:
                    SerialCodeBlock();
                    break;
                case RegistrationStage.Account:
                    UnlockAccountBlock();
                    break;
                case RegistrationStage.Reminder:
                    ForgotSerialCodeBlock();
                    break;
            }
        }
        else
        {
            LoginBlock();
        }

        GUILayout.Space(20);
        // LoginManager's status appears below every stage, so messages from login, activation or
        // reminder requests all show in the same place.
        GUILayout.Label(LoginManager.StatusMessage, "StatusText", GUILayout.Width(320));

        GUILayout.FlexibleSpace();

        GUILayout.Space(20);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("", "PoweredByMuse");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.EndVertical();
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    void OnLoginFailure()
    {
        Debug.Log("Login to muse has failed");
    }

    void OnLoginSuccess()
    {
        // Refreshes the local user data before copying the user's name into the username field, so
        // the form is prefilled when the window reopens.
        MuseUserData.PopulateLocalUser();

        if (MuseGames.User != null)
        {
            username = MuseGames.User.Name;
        }

        if (loginWindow.IsOpen)
        {
            loginWindow.Close();
        }
    }

    void OnLogout()
    {
        // Logging out reopens the login window straight away.
        loginWindow.Open();
    }

}

/*
 * Holds the login screen's captions as static strings, starting in English. SetupLanguage switches
 * all six at once by calling one setter per caption. Each setter maps a CommonLanguage value
 * through its own switch, and any language without its own case lands on the default label shared
 * with English. The public properties only read the fields, so SetupLanguage is the one path that
 * changes them, and the last call applies to every reader.
 */
using UnityEngine;
using MuseBase;

public class MuseText
{
    /// <summary>
    /// These initializers match the English branches, so captions read before SetupLanguage is ever
    /// called are already English.
    /// </summary>
    static string login = "Login";
    static string username = "Username";
    static string password = "Password";
    static string quit = "Quit";
    static string forgotYourPassword = "Forgot your password?";
    static string welcome = "Welcome, ";

    /// <summary>
    /// The order of the six calls does not matter because each touches only its own field; calling
    /// it again simply overwrites every caption.
    /// </summary>
    public static void SetupLanguage(MuseBase.CommonLanguage lang)
    {
        SetLogin(lang);
        SetUsername(lang);
        SetPassword(lang);
        SetQuit(lang);
        SetForgotYourPassword(lang);
        SetWelcome(lang);
    }

    /// <summary>
    /// Read-only from outside: the private setter leaves SetupLanguage as the way to change this
    /// caption.
    /// </summary>
    public static string Login
    {
        get
        {
            return login;
        }
        private set
        {
            login = value;
        }
    }

    static void SetLogin(MuseBase.CommonLanguage lang)
    {
        switch (lang)
        {
            // default is stacked with English, so any CommonLanguage value not listed below yields
            // "Login".
            case MuseBase.CommonLanguage.English:
            default:
                login = "Login";
                break;

            case MuseBase.CommonLanguage.French:
                login = "Connexion";
                break;

            case MuseBase.CommonLanguage.German:
                login = "Anmelden";
                break;

            case MuseBase.CommonLanguage.Italian:
                login = "Accedi";
                break;

            case MuseBase.CommonLanguage.Portuguese:
                login = "Entrar";
                break;

            // Spanish and Portuguese share the same caption, so switching between them leaves
            // Login unchanged.
            case MuseBase.CommonLanguage.Spanish:
                login = "Entrar";
                break;
        }
    }

    /// <summary>
    /// Returns the username label for whatever language was last applied.
    /// </summary>
    public static string Username
    {
        get
        {
            return username;
        }
        private set
        {
            username = value;
        }
    }

    /// <summary>
    /// Same pattern as SetLogin: one field per setter, with English doubling as the fallback.
    /// </summary>
    static void SetUsername(MuseBase.CommonLanguage lang)
    {
        switch (lang)
        {
            case MuseBase.CommonLanguage.English:
            default:
                username = "Username";
                break;

            case MuseBase.CommonLanguage.French:
                username = "Nom d'utilisateur";
                break;

            case MuseBase.CommonLanguage.German:
                username = "Nutzername";
                break;

            case MuseBase.CommonLanguage.Italian:
                username = "Nome utente";
                break;

            case MuseBase.CommonLanguage.Portuguese:
                username = "Nome de usuário";
                break;

            case MuseBase.CommonLanguage.Spanish:
                username = "Nombre de usuario";
                break;
        }
    }

    public static string Password
    {
        get
        {
            return password;
        }
        private set
        {
            password = value;
        }
    }

    static void SetPassword(MuseBase.CommonLanguage lang)
    {
        switch (lang)
        {
            case MuseBase.CommonLanguage.English:
            default:
                password = "Password";
                break;

            case MuseBase.CommonLanguage.French:
                password = "Mot de passe";
                break;

            case MuseBase.CommonLanguage.German:
                password = "Passwort";
                break;

            // Italian keeps the English word, so both Italian and English produce "Password".
            case MuseBase.CommonLanguage.Italian:
                password = "Password";
                break;

            case MuseBase.CommonLanguage.Portuguese:
                password = "Senha";
                break;

            case MuseBase.CommonLanguage.Spanish:
                password = "Contraseña";
                break;
        }
    }

    /// <summary>
    /// Like the other captions it is exposed read-only, and its value depends on the last
    /// SetupLanguage call.
    /// </summary>
    public static string Quit
    {
        get
        {
            return quit;
        }
        private set
        {
            quit = value;
        }
    }

    /// <summary>
    /// Uses the same language-to-caption mapping; unlisted languages fall back to "Quit".
    /// </summary>
    static void SetQuit(MuseBase.CommonLanguage lang)
    {
        switch (lang)
        {
            case MuseBase.CommonLanguage.English:
            default:
                quit = "Quit";
                break;

            case MuseBase.CommonLanguage.French:
                quit = "Exiter";
                break;

            case MuseBase.CommonLanguage.German:
                quit = "Beenden";
                break;

            case MuseBase.CommonLanguage.Italian:
                quit = "Esci";
                break;

            case MuseBase.CommonLanguage.Portuguese:
                quit = "Sair";
                break;

            case MuseBase.CommonLanguage.Spanish:
                quit = "Salir";
                break;
        }
    }

    public static string ForgotYourPassword
    {
        get
        {
            return forgotYourPassword;
        }
        private set
        {
            forgotYourPassword = value;
        }
    }

    /// <summary>
    /// Each translation includes its question mark, and the Spanish one also carries the opening
    /// inverted mark, so callers should not add punctuation.
    /// </summary>
    static void SetForgotYourPassword(MuseBase.CommonLanguage lang)
    {
        switch (lang)
        {
            case MuseBase.CommonLanguage.English:
            default:
                forgotYourPassword = "Forgot your password?";
                break;

            case MuseBase.CommonLanguage.French:
                forgotYourPassword = "Mot de passe oublié?";
                break;

            case MuseBase.CommonLanguage.German:
                forgotYourPassword = "Passwort vergessen?";
                break;

            case MuseBase.CommonLanguage.Italian:
                forgotYourPassword = "Hai dimenticato la password?";
                break;

            case MuseBase.CommonLanguage.Portuguese:
                forgotYourPassword = "Esqueceu sua senha?";
                break;

            case MuseBase.CommonLanguage.Spanish:
                forgotYourPassword = "¿Has olvidado tu contraseña?";
                break;
        }
    }

    /// <summary>
    /// The trailing comma and space let callers append the user name directly, so Welcome followed
    /// by a name reads "Welcome, " and then that name.
    /// </summary>
    public static string Welcome
    {
        get
        {
            return welcome;
        }
        private set
        {
            welcome = value;
        }
    }

    /// <summary>
    /// Every branch keeps the trailing ", " so concatenation reads the same in each language.
    /// </summary>
    static void SetWelcome(MuseBase.CommonLanguage lang)
    {
        switch (lang)
        {
            case MuseBase.CommonLanguage.English:
            default:
                welcome = "Welcome, ";
                break;

            case MuseBase.CommonLanguage.French:
                welcome = "Bienvenue, ";
                break;

            case MuseBase.CommonLanguage.German:
                welcome = "Willkommen, ";
                break;

            case MuseBase.CommonLanguage.Italian:
                welcome = "Benvenuto, ";
                break;

            case MuseBase.CommonLanguage.Portuguese:
                welcome = "Bem-vindo, ";
                break;

            case MuseBase.CommonLanguage.Spanish:
                welcome = "Bienvenido, ";
                break;
        }
    }
}

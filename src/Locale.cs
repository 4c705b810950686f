/*
 * Keeps all user-interface and dialogue text in one static table that maps keys to strings, and
 * fills it for one language at a time. On Awake, the first Locale component reads the saved
 * language preference and passes it to OnChangingUserData. That method runs InitLanguages to write
 * the raw strings for that language. It then passes every entry through ReplaceAllDevNames, so
 * robot and upgrade name tokens become display names, and rebuilds the table from the result.
 * Finally it broadcasts OnChangedUserData to every active GameObject so components can read the
 * new text. GetValue and Get read the table and return an empty string for unknown keys.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Meant to exist once per run: Awake keeps the first instance in a static field and removes the
/// component from any later copy. Because the GameObject survives scene loads, the table is built
/// once per run unless the language changes.
/// </summary>
public class Locale : MonoBehaviour
{
    /// <summary>
    /// Shared table for the whole process. Because it is static, it does not depend on any Locale
    /// component existing. Because it is public, any code can read or write it directly, which
    /// skips GetValue's missing-key log. Keys are the upper-case identifiers assigned in
    /// InitLanguages. After OnChangingUserData, every value is a string whose name tokens have
    /// already been substituted.
    /// </summary>
    public static Hashtable lang = new Hashtable();

    /// <summary>
    /// Set by the first Awake and never cleared in this class. GetInstance therefore returns null
    /// until that Awake has run, and the same component from then on.
    /// </summary>
    static Locale instance;
    /// <summary>
    /// The language the table was last built for. It starts as Language.Nothing, which Awake never
    /// passes on because its switch always picks English, German or French. The first
    /// OnChangingUserData call therefore always gets past its equality check and builds the table.
    /// </summary>
    Language currentLanguage = Language.Nothing;

    /// <summary>
    /// Unity calls Awake before Start for objects loaded together, so the table is normally filled
    /// before their Start methods run. The singleton check comes first, so a duplicate returns
    /// before touching the shared table.
    /// </summary>
    void Awake()
    {
        // Marks the GameObject to survive scene loads, so the component and the static instance
        // reference stay valid in later scenes. This runs before the duplicate check, so a second
        // Locale's GameObject is also marked persistent before its component is removed below.
        DontDestroyOnLoad(gameObject);

        // instance is non-null only if an earlier Locale has already run Awake. That earlier
        // component owns the table, and this one must not rebuild it or broadcast again.
        if (instance != null)
        {
            // Logged as an error so the duplicate is visible in the console. The removal happens
            // right after, with no delay.
            Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
            // Destroy(this) removes only this Locale component, not its GameObject, and Unity
            // applies it at the end of the frame rather than immediately.
            Destroy(this);

            // Returning here keeps the duplicate from overwriting instance or running
            // OnChangingUserData, which would rewrite the shared table and broadcast a second
            // time.
            return;
        }

        // The first instance wins; from this point GetInstance returns this component.
        instance = this;


        // A fresh PodUserData is used only to carry the chosen language into OnChangingUserData.
        // Only its language field is set here.
        PodUserData userData = new PodUserData();
        // PlayerPrefs.GetString returns an empty string when no language has been saved, which
        // matches no case and falls through to default. The match is exact and case-sensitive. A
        // stored "German" selects Language.German, while "", "german" or "Spanish" all select
        // Language.English.
        switch (PlayerPrefs.GetString("language"))
        {
            // default is listed first, but C# matches case labels regardless of their order. It
            // catches only values other than the two exact strings below.
            default:
                // English is the fallback for anything unrecognised, including a first run where
                // nothing has been saved.
                userData.language = Language.English;
                break;
            case "German":
                // Only this value reaches the German branch of InitLanguages.
                userData.language = Language.German;
                break;
            case "French":
                // French is a valid selection here, but InitLanguages branches only on German.
                // French therefore gets the same table as English, while currentLanguage still
                // records French.
                userData.language = Language.French;
                break;
        }
        // A direct call, not a SendMessage. The table is built and every active GameObject is
        // notified, all inside this Awake.
        OnChangingUserData(userData);
    }

    /// <summary>
    /// Static accessor for the component kept in Awake; it returns null if no Locale has woken yet.
    /// Reading text does not need it, because lang and the tables it holds are static.
    /// </summary>
    public static Locale GetInstance()
    {
        // No lazy creation: if no Locale exists in the loaded scenes, this stays null.
        return instance;
    }

    /// <summary>
    /// Looks up key in the static table and returns its text, or an empty string when the key is
    /// absent or maps to null. A null key makes the Hashtable indexer throw ArgumentNullException.
    /// Example: GetValue("YES") returns "Yes" with the English table and "Ja" with the German one.
    /// GetValue("UNKNOWN") logs a message and returns "".
    /// </summary>
    public string GetValue(string key)
    {
        // This first lookup only decides whether to log. Execution then continues to the fallback
        // below.
        if (lang[key] == null)
        {
            // Reported with Debug.Log, not as a warning or error, and the key is appended after
            // the colon. A misspelt key shows up in the console while the UI receives an empty
            // string.
            Debug.Log("Locale key not found:" + key);
        }

        // A second lookup of the same key. The value comes back typed as object because Hashtable
        // is non-generic.
        object name = lang[key];

        // A null check rather than a type check: any non-null object stored under the key is
        // accepted and turned into text.
        if (name != null)
        {
            // ToString() returns the stored string as is, because InitLanguages and
            // OnChangingUserData only ever store strings.
            return name.ToString();
        }
        else
        {
            // Returning an empty string instead of null lets callers display or concatenate the
            // result without a null check. The trade-off is that they cannot tell a missing key
            // from one that maps to empty text.
            return "";
        }
    }

    /// <summary>
    /// Same steps and same result as GetValue: it logs an unknown key and returns its text or an
    /// empty string. ReplaceAllDevNames calls GetValue, not this method.
    /// </summary>
    public string Get(string key)
    {
        // The missing-key check and log mirror GetValue, so both entry points report unknown keys
        // the same way.
        if (lang[key] == null)
        {
            Debug.Log("Locale key not found:" + key);
        }

        // Reads the same shared static table as GetValue, so both methods always agree on the
        // current language's text.
        object name = lang[key];

        if (name != null)
        {
            // Returns the stored string unchanged.
            return name.ToString();
        }
        else
        {
            // Empty-string fallback, as in GetValue.
            return "";
        }
    }

    /// <summary>
    /// Rebuilds the whole table for data.language, then tells every active GameObject about it. The
    /// order matters. InitLanguages must write the raw strings first, the substitution step reads
    /// name entries from that same raw table, and the broadcast comes last so receivers read
    /// finished text. Passing the language that is already built does nothing at all, not even the
    /// broadcast.
    /// </summary>
    void OnChangingUserData(PodUserData data)
    {
        // Skips all work when the language has not changed, so repeated calls with the same
        // language neither rewrite the table nor send messages.
        if (currentLanguage == data.language)
            return;

        // Recorded before the rebuild. If anything below throws, a later call for the same
        // language returns early at the check above.
        currentLanguage = data.language;

        // InitLanguages only assigns through the indexer and never clears the table. On a later
        // switch, any key written by the previous language but not by the new branch keeps its old
        // text.
        InitLanguages(data.language);

        // Substituted strings go into a separate table because assigning into lang during the
        // foreach would change the Hashtable's version. That makes the enumerator throw
        // InvalidOperationException.
        Hashtable langCopy = new Hashtable();
        // Each entry is substituted against the name entries as InitLanguages left them. Those
        // name entries contain no tokens themselves, so the order in which the Hashtable yields
        // entries does not change the result.
        foreach (DictionaryEntry entry in lang)
        {
            // Keys are the string identifiers written in InitLanguages, so ToString() returns them
            // unchanged.
            string key = entry.Key.ToString();
            // Values are the string literals from InitLanguages, or the substituted text from an
            // earlier rebuild, so ToString() returns the stored text.
            string text = entry.Value.ToString();

            // Reading lang inside ReplaceAllDevNames during this loop is allowed, because GetValue
            // only reads. Example: in the English table, ROBOTS_ICE_DESC "ROBOTS_ICE_NAME freezes
            // and damages other robots for a short time." becomes "Ice freezes and damages other
            // robots for a short time.".
            string langEntry = ReplaceAllDevNames(text);
            // Add cannot meet a duplicate key here, because the keys come from lang, which holds
            // each key once.
            langCopy.Add(key, langEntry);
        }

        // Clearing and refilling keeps the same static Hashtable object rather than assigning a
        // new one. Code that holds a reference to Locale.lang sees the new text.
        lang.Clear();
        // Copies every substituted entry back. The set of keys is unchanged; only values that
        // contained name tokens differ.
        foreach (DictionaryEntry entry in langCopy)
        {
            // The key from the copy is the same identifier that was read from lang above.
            string key = entry.Key.ToString();
            string text = entry.Value.ToString();
            // Add is used rather than the indexer because lang was just cleared, so each key is
            // new. Add would throw only if a key appeared twice, which langCopy cannot contain.
            lang.Add(key, text);
        }

        // inform all gui buttons (localized)
        GameObject[] allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
        // FindObjectsOfType(typeof(GameObject)) returns the active loaded GameObjects, so inactive
        // objects get no message. Objects in scenes loaded later get none either; they see the new
        // text only when they next read lang.
        for (int i = 0; i < allObjects.Length; i++)
        {
            // Objects that are only in memory and not in a scene are also returned and receive the
            // message if they are active.
            GameObject go = allObjects[i];
            // SendMessage calls OnChangedUserData on every MonoBehaviour of the object that
            // defines it. DontRequireReceiver stops objects without such a method from raising an
            // error. No argument is sent, so receivers read the new text from lang. Locale has no
            // method with that name, so this GameObject also receives the broadcast without
            // re-entering this method.
            go.SendMessage("OnChangedUserData", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Writes the raw strings for one language into the static table. Each key holds that
    /// language's version of the same text. Values may still contain name tokens such as
    /// ROBOTS_ICE_NAME, which OnChangingUserData replaces afterwards, and other upper-case tokens
    /// that stay in the text. Calling this alone leaves the name tokens unresolved and sends no
    /// notification.
    /// </summary>
    void InitLanguages(Language language)
    {
        // Every value other than German, including English, French and Language.Nothing, takes
        // this first branch. The else-if below is reached only for German, so every call writes
        // one of the two sets.
        if (language != Language.German)
        {
            // Multiplayer search and invitation texts. Several are lower-case fragments such as
            // "found", "accepted" and "declined" rather than full sentences.
            lang["MULTI_DESC"] = "You can also play Singleplayer while searching for multiplayer games.";
            lang["MULTI_AUTOCONNECT"] = "Connect Automatically";
            lang["MULTI_AUTOCONNECT_DESC"] = "(You will be connected with first located player)";
            lang["MULTI_FINDMULTIGAME"] = "Find...";
            lang["MULTI_CANCEL"] = "Cancel";
            lang["MULTI_SEARCHING"] = "Searching";
            lang["MULTI_CLICKHERE"] = "Click here";
            lang["MULTI_FOUND"] = "found";
            lang["MULTI_INVITINGPLAYER"] = "Inviting player...";
            lang["MULTI_INVITATIONFROM"] = "Invitation from";
            lang["MULTI_ACCEPTED"] = "accepted";
            lang["MULTI_DECLINED"] = "declined";
            lang["MULTI_CANCELED"] = "canceled";
            lang["MULTI_FAILEDTOCONNECT"] = "Failed to connect";
            lang["MULTI_ACCEPT"] = "Accept";
            lang["MULTI_DECLINE"] = "Decline";
            lang["MULTI_NEWMATCH"] = "New match";
            // The retry interval here is only part of the text; nothing in this class ties it to a
            // timer or setting.
            lang["MASTER_SERVER_DOWN"] = "Could not connect to master server. Please try again in 5 Minutes.";
            lang["PLAYER_DISCONNECTED"] = "has disconnected";
            lang["CLIENT_GAVEUP"] = "Player gave up";
            // Lobby setup labels for the level, the allowed robots and the portal limit.
            lang["LOBBY_CHOOSELEVEL"] = "Choose level";
            lang["LOBBY_LEVELSETTINGS"] = "Level Settings";
            lang["LOBBY_CHOOSEROBOTS"] = "Choose allowed robots";
            lang["LOBBY_CHOOSEMAXPORTAL"] = "Set portal limit";
            // General menu and dialog labels follow, mostly one or two words.
            lang["GAMEOVER"] = "Game over";
            lang["LOADING"] = "Loading data ...";
            lang["INTRO_PRESSSTARTTOCONTINUE"] = "Press any key to continue ...";
            lang["CAMPAIGN"] = "Campaign";
            lang["BONUS"] = "Bonus";
            lang["APPLY"] = "Apply";
            lang["CLOSE"] = "Close";
            lang["INFORMATION"] = "Information";
            lang["OK"] = "Ok";
            lang["QUESTION"] = "Question";
            lang["BACK"] = "Back";
            lang["NEXT"] = "Next";
            lang["CONTINUE"] = "Continue";
            lang["CREDITS"] = "Credits";
            lang["EXIT"] = "Exit";
            // Keys are free-form identifiers. ASKAREYOUSURE and NOTALLCLIENTSARECONNECTED have no
            // separators while LOBBY_CHOOSELEVEL has one, so a lookup must use the exact spelling.
            lang["ASKAREYOUSURE"] = "Are you sure ?";
            lang["MULTIPLAYER"] = "Multiplayer";
            lang["HIGHSCORES"] = "Highscores";
            lang["ADD_SCORE"] = "Add to Highscores";
            lang["NOT_RANKED"] = "Not ranked yet";
            lang["OPTIONS"] = "Options";
            lang["PAUSE"] = "Pause";
            lang["SINGLEPLAYER"] = "Singleplayer";
            lang["TUTORIAL"] = "Tutorial";
            lang["YES"] = "Yes";
            lang["NO"] = "No";
            lang["EQUIPMENU"] = "Equipment Menu";
            lang["UPGRADEMENU"] = "Upgrade Menu";
            lang["CLIENTREADY"] = "Ready";
            // The English COMMENT text keeps "(optional)" on the same line, while the German value
            // splits it with \n. Layout differences between languages live in the strings
            // themselves.
            lang["COMMENT"] = "Comment:(optional)";
            lang["CONNECT"] = "Connect";
            lang["ENTERPASSWORD"] = "Enter your password:";
            lang["GAMENAME"] = "Game name:";
            lang["GRID_COMMENT"] = "Comment";
            // Column headers and status words for a server list. GRID_PASSWORDREQUIRED and
            // GRID_PLAYERS hold two-character abbreviations.
            lang["GRID_EMPTY"] = "No server available ...";
            lang["GRID_PASSWORDREQUIRED"] = "PW";
            lang["GRID_PLAYERS"] = "#P";
            lang["GRID_SERVERNAME"] = "Servername";
            lang["GRID_STATUS"] = "State";
            lang["GRID_STATUSLOBBY"] = "Lobby";
            lang["GRID_STATUSPLAY"] = "Playing";
            lang["HOST"] = "Host a game";
            lang["LOBBY"] = "Lobby";
            lang["RANK"] = "Rank";
            lang["SCORES"] = "Scores";
            lang["NICKNAME"] = "Nickname";
            lang["CHRONOLOGY"] = "Chronology";
            lang["LOBBYCHAT"] = "Chat";
            lang["LOBBYPLAYERLIST"] = "Status";
            lang["NOTALLCLIENTSARECONNECTED"] = "Please wait until all clients are ready ...";
            lang["DONTPLAYALONE"] = "Sorry, you can't play alone !";
            lang["PASSWORD"] = "Password:(optional)";
            lang["REFRESH"] = "Refresh";
            lang["SEND"] = "Send";
            lang["STARTSERVER"] = "Start the game";
            // Options-screen labels: language and nickname prompts, full screen, quality names,
            // resolution and the two volume controls.
            lang["CHOOSELANGUAGE"] = "Please choose your language:";
            lang["CHOOSENICKNAME"] = "Enter your nickname:";
            lang["FULLSCREEN"] = "Play full screen:";
            lang["GAME"] = "Game";
            lang["GRAPHICS"] = "Graphics";
            lang["AUDIO"] = "Sound";
            lang["MUSICVOLUME"] = "Music volume";
            lang["QUALITY"] = "Quality settings:";
            // Six quality names. This class supplies only the words; nothing here maps them to
            // engine quality levels.
            lang["QUALITYBEAUTIFUL"] = "Beautiful";
            lang["QUALITYFANTASTIC"] = "Fantastic";
            lang["QUALITYFAST"] = "Fast";
            lang["QUALITYFASTEST"] = "As fast as possible";
            lang["QUALITYGOOD"] = "Good";
            lang["QUALITYSIMPLE"] = "Simple";
            lang["RESOLUTION"] = "Resolution:";
            lang["SOUNDVOLUME"] = "Effects Volume";
            // Network error texts. NETWORK_FAILED_TO_CONNECT holds the same English words as
            // MULTI_FAILEDTOCONNECT but is a separate key.
            lang["NETWORK_FAILED_TO_CONNECT"] = "Failed to connect";
            lang["NETWORK_INVALID_PASSWORD"] = "Wrong password !";
            lang["NETWORK_SERVER_IS_FULL"] = "The chosen game is already full";
            lang["NETWORK_UNEXPECTED_ERROR"] = "Unresolvable network error !";
            // End-of-level result labels and counters.
            lang["NEXT_LEVEL"] = "Next Level";
            lang["RESTART"] = "Restart";
            lang["ROBOTS_KILLED"] = "Defeated enemies";
            lang["ROBOTS_LOST"] = "Lost fellows";
            lang["BARRELS_COLLECTED"] = "Barrels collected";
            lang["TIME_NEEDED"] = "Elapsed time";
            lang["UPGRADE_TITLE"] = "Upgrades";
            // The key YOU_LOOSE must be looked up with exactly this spelling, whatever text it
            // displays.
            lang["YOU_LOOSE"] = "You lose !";
            lang["YOU_WIN"] = "You win !";
            lang["EVALUATING"] = "Evaluating !";
            lang["YOUR_SCORES"] = "Achieved score";
            lang["NEWRECORD"] = "New Record";
            // Credits headings and the legal notice.
            lang["CREATEDANDDESIGNED"] = "Created and developed by:";
            lang["CONCEPTANDDEVELOPMENT"] = "Concept & Development";
            lang["DESIGNANDARTISTING"] = "Design & Artwork";
            lang["SOUNDSANDMUSIC"] = "Sounds & Music";
            lang["SPECIALTHANKS"] = "Special thanks";
            lang["SPECIALTHANKS_TEXT"] = "To our community and to all the people that helped us to improve this game by their hints. A big shout out to the Unity3D Community !";
            lang["LEGAL"] = "Legal notice";
            lang["ALLRIGHTSRESERVED"] = "All rights reserved.";
            lang["MOREINFORMATION"] = "Get more detailed information at:";
            // The publisher name and thanks line hold the same text in both branches, so these two
            // keys read the same in every language.
            lang["PUBLISHER_NAME"] = "Selrania Games GmbH & Co. KG";
            lang["PUBLISHER_THANKS"] = "Special thanks to";

            // Tutorial pages: each TUTORIAL_nn group has a _TITLE and numbered _TEXT_mm entries.
            // Line breaks are written as \n inside the literals, including hyphenated word splits
            // such as Paral-\nlel, so each string carries its own breaks.
            lang["TUTORIAL_00_TITLE"] = "Welcome to 'Power Of Defense'";
            lang["TUTORIAL_00_TEXT_00"] = "In The Very Future A War Between Robots And\nMankind Erupted. You As The last Hope On Earth\nMust Stop Robots Coming To You From The Paral-\nlel Universe. As All Your Weapons And Machines\nAre Useless Against Robots, You Are Forced To\nBeat Them At Their Own Game.";
            // It’s uses a typographic apostrophe, which is a different character from the straight
            // quote used elsewhere.
            lang["TUTORIAL_00_TEXT_01"] = "Your Government Has Found The Arena Robots\nComing From Between Both Parallel Universes And\nA Construction Plan For One Robot Type.\nNow It’s Up To You...";

            lang["TUTORIAL_01_TITLE"] = "Main Objective";
            lang["TUTORIAL_01_TEXT_00"] = "The Main Objective Is To Guide A Specific Number Of\nYour Own Produced Robots Through The Portal Of\nTheir World.";
            lang["TUTORIAL_01_TEXT_01"] = "But Be Attentive!";
            lang["TUTORIAL_01_TEXT_02"] = "Your Opponent Also Produces Robots\nWhich Can Pass To Your World And\nDefeat You.";
            lang["TUTORIAL_01_TEXT_03"] = "If You Won A Stage, You Will Get\nThe Opponent’s Construction Plan.";

            lang["TUTORIAL_02_TITLE"] = "Equip A Robot";
            lang["TUTORIAL_02_TEXT_00"] = "First You Have To Learn How To Equip A Robot\nAfter The Blank Robot Has Left The Blank Pro-\nducer Automatically.";
            // The \t before Robots puts a tab at the start of the third line of this text.
            lang["TUTORIAL_02_TEXT_01"] = "Blank Producer\nProduces Blank\n\tRobots";
            lang["TUTORIAL_02_TEXT_02"] = "Blank Robot\nCan Be Eqipped\nBy Clicking\nWith Left\nCursor";

            lang["TUTORIAL_03_TITLE"] = "Equip Menu";
            lang["TUTORIAL_03_TEXT_00"] = "In The Equip Menu You\nChoose The Robot Type\nThis Blank Robot Should\nBe When Releasing Him\nOn This Stage. Every\nRobot Type Has Different\nAbilities.";
            lang["TUTORIAL_03_TEXT_01"] = "Tip: When Holding The Mouse Cursor Over An Robot Type\nItem, An Additional Information Popup Will Appear.";

            lang["TUTORIAL_04_TITLE"] = "Releasing Robots";
            lang["TUTORIAL_04_TEXT_00"] = "You Have Now An Equipped Robot Ready To Plunge\nInto Action. Every Equipped Robot Will Be Released\nAutomatically.";
            lang["TUTORIAL_04_TEXT_01"] = "Wait Until All\nRobots Reached\nThe Opponents\nPortal!";
            lang["TUTORIAL_04_TEXT_02"] = "Base, Releases\nNext Equipped\nRobots Auto-\nmatically.";

            lang["TUTORIAL_05_TITLE"] = "Screen Explanation";
            // The four TUTORIAL_05 texts are narrow multi-line blocks, broken with \n every two or
            // three words.
            lang["TUTORIAL_05_TEXT_00"] = "Credits You Pay\nWith To Buy\nRobots Or Up-\ngrades.";
            lang["TUTORIAL_05_TEXT_01"] = "Your Highscores\nYou Get For\nEvery Killed\nOpponent.";
            lang["TUTORIAL_05_TEXT_02"] = "Robots Have Passed\nTo Parallel Earth\n(Good)";
            lang["TUTORIAL_05_TEXT_03"] = "Robots Have Passed\nTo Earth.\n(Not Good)";

            lang["TUTORIAL_06_TITLE"] = "Collect Resources";
            // The run of spaces after the last \n indents the final line within the string itself.
            lang["TUTORIAL_06_TEXT_00"] = "As You Have Mentioned You Do Not Have Enough\nMoney To Build New Robots. It Is Necessary To Col-\nlect Radioactive Barrels That Are Leaved When\n              A Robot Has Been Destroyed.";
            lang["TUTORIAL_06_TEXT_01"] = "Build 1 Recycler And\nCollect A Resource.";
            lang["TUTORIAL_06_TEXT_02"] = "Tip: Credits Are Replenishing\nAutomatically, but very slowly.\nBetter You Collect Barrels!";

            lang["TUTORIAL_07_TITLE"] = "Upgrades";
            lang["TUTORIAL_07_TEXT_00"] = "There Are Characteristic Upgrades For Each Robot\nType That Can Be Bought To Increase Their Force.";
            lang["TUTORIAL_07_TEXT_01"] = "Upgrades Can Be Bought In The Blank\nProducer ";
            lang["TUTORIAL_07_TEXT_02"] = "Purchase Any Upgrade You Want";
            lang["TUTORIAL_07_TEXT_03"] = "Tip: Holding Mouse Cursor On\nAn Icon In The Upgrade Menu\nYou Will Get More Information.";

            lang["TUTORIAL_08_TITLE"] = "Combinations";
            lang["TUTORIAL_08_TEXT_00"] = "It Is Very Important To Use Correct Combinations\nOf Robots. Besides Your Own Combinations, There\nAre Built In Positive And Negativ Combinations.";
            lang["TUTORIAL_08_TEXT_01"] = "One Positive Example:";
            // TUTORIAL_08_TEXT_02 and _04 use plain robot words and arrows, not ROBOTS_*_NAME
            // tokens, so ReplaceAllDevNames leaves them as written.
            lang["TUTORIAL_08_TEXT_02"] = "Laser + Ice -> Opponent";
            lang["TUTORIAL_08_TEXT_03"] = "One Negative Example:";
            lang["TUTORIAL_08_TEXT_04"] = "Flame -> Frozen Opponent";
            lang["TUTORIAL_08_TEXT_05"] = "Ice Robot Freezes Opponent\nLaser Robot Kills With One\nShot. Not So If Ice + Laser!";
            lang["TUTORIAL_08_TEXT_06"] = "Frozen Robot Will Be\nThawed And Go Further";

            lang["TUTORIAL_09_TITLE"] = "Level Interaction";
            // The tutorial's last page pair, TUTORIAL_09, ends the numbered tutorial groups.
            lang["TUTORIAL_09_TEXT_00"] = "There Are Things In Some Stages Which Start To\nSparkle If You Have Reached A Certain Condition.\nBy Clicking On Them You Activate Them.\nAt The Most They Make A Big Boom.";
            lang["TUTORIAL_09_TEXT_01"] = "Thank You That You Have Agreed To Rescue The\nEarth From Robots And We Wish You Good Luck!";

            // Short stat labels, abbreviated with dots and slashes such as Att.Rate and
            // Cr./Barrel.
            lang["SPEED"] = "Speed";
            lang["ATTACKRATE"] = "Att.Rate";
            lang["ATTACKDAMAGE"] = "Damage";
            lang["ATTACKDISTANCE"] = "Range";
            lang["HEALTH"] = "Health";
            lang["KOTIME"] = "KO-Time";
            lang["CONVERTERTIME"] = "Conv.Time";
            lang["SHIELDPOWER"] = "Sh.Power";
            lang["SHIELDRADIUS"] = "Sh.Range";
            lang["TRANSPORTTIME"] = "Flight-Speed";
            lang["ICETIME"] = "Iced-Time";
            lang["OILEDTIME"] = "Oiled-Time";
            lang["RECYCLERMORECREDITS"] = "Cr./Barrel";
            lang["SPYMORECREDITS"] = "Cr./Base";

            // Robots
            lang["ROBOTS_PISTOL_NAME"] = "Pistol";
            // Robot names and descriptions. ReplaceAllDevNames looks up the *_NAME values here, so
            // a token such as ROBOTS_LASER_NAME anywhere in the table becomes this language's name
            // for that robot. A new robot whose name should be substituted needs both a *_NAME
            // entry and a matching Replace line in ReplaceAllDevNames.
            lang["ROBOTS_PISTOL_DESC"] = "Simple robot with a pistol. Attacks one opponent at a time.";
            lang["ROBOTS_SHOTGUN_NAME"] = "Shotgun";
            lang["ROBOTS_SHOTGUN_DESC"] = "Shotgun robot. Attacks up to 3 opponents at a time.";
            lang["ROBOTS_EMP_NAME"] = "EMP";
            lang["ROBOTS_EMP_DESC"] = "Electromagnetic impulse robot disables opponent for a certain time by releasing impulses.";
            lang["ROBOTS_FLAME_NAME"] = "Flame";
            // A description can start with its own robot's token. After substitution this reads
            // "Flame attacks opponents with a flame thrower. Opponents will catch fire for some
            // time.".
            lang["ROBOTS_FLAME_DESC"] = "ROBOTS_FLAME_NAME attacks opponents with a flame thrower. Opponents will catch fire for some time.";
            lang["ROBOTS_ICE_NAME"] = "Ice";
            lang["ROBOTS_ICE_DESC"] = "ROBOTS_ICE_NAME freezes and damages other robots for a short time.";
            lang["ROBOTS_LASER_NAME"] = "Laser";
            lang["ROBOTS_LASER_DESC"] = "ROBOTS_LASER_NAME fires extremely powerful shots and can attack from a longer distance than others.";
            lang["ROBOTS_OIL_NAME"] = "Oil";
            lang["ROBOTS_OIL_DESC"] = "ROBOTS_OIL_NAME covers opponents with special oil. This will decrease opponents velocity for some time.";
            lang["ROBOTS_CONVERTER_NAME"] = "Converter";
            // Here the token sits mid-sentence: "Can not convert a ROBOTS_CONVERTER_NAME itself."
            // becomes "Can not convert a Converter itself.".
            lang["ROBOTS_CONVERTER_DESC"] = "Converts enemy robots to change sides. Can not convert a ROBOTS_CONVERTER_NAME itself.";
            lang["ROBOTS_MINE_NAME"] = "Miner";
            // The abbreviation "destr." is part of the text; no code here expands or truncates
            // strings.
            lang["ROBOTS_MINE_DESC"] = "Lays out mines in opponents way. Mines remain after ROBOTS_MINE_NAME robot has been destr.";
            lang["ROBOTS_RECYCLER_NAME"] = "Recycler";
            lang["ROBOTS_RECYCLER_DESC"] = "Collects radioactive barrels. Can not attack opponents.";
            lang["ROBOTS_ENERGY_NAME"] = "Energy";
            lang["ROBOTS_ENERGY_DESC"] = "Creates an energy shield that protects your robots within a certain range.";
            lang["ROBOTS_FLY_NAME"] = "Fly";
            lang["ROBOTS_FLY_DESC"] = "Transports every robot to opponents base by air. Can also attack opponents with a pistol.";
            lang["ROBOTS_SPY_NAME"] = "CowBot";
            // The display name differs from the key stem: ROBOTS_SPY_NAME maps to "CowBot". Every
            // description or dialogue line containing that token shows "CowBot" after the rebuild.
            lang["ROBOTS_SPY_DESC"] = "ROBOTS_SPY_NAME shortens the route to opponents portal and steals money from opponents base on the way.";

            // Upgrades
            lang["UPGRADE_SPEED_NAME"] = "Speedster";
            // Upgrade names and descriptions. UPGRADE_*_NAME tokens are substituted like robot
            // names. UPGRADEIMPACTINPERCENT and ROBOTCOSTREL are not in ReplaceAllDevNames, so
            // this value becomes "Speedster lets all your robots walk faster by
            // UPGRADEIMPACTINPERCENT. But this will also raise costs for all robots by
            // ROBOTCOSTREL." and those two tokens stay in the stored text.
            lang["UPGRADE_SPEED_DESC"] = "UPGRADE_SPEED_NAME lets all your robots walk faster by UPGRADEIMPACTINPERCENT. But this will also raise costs for all robots by ROBOTCOSTREL.";
            lang["UPGRADE_ATTACKRATE_NAME"] = "Reloader";
            lang["UPGRADE_ATTACKRATE_DESC"] = "Every armed robot will shoot up to 100% faster. Your costs for shooting robots will raise by ROBOTCOSTREL.";
            lang["UPGRADE_DAMAGE_NAME"] = "Damager";
            lang["UPGRADE_DAMAGE_DESC"] = "Every armed robot will cause up to 300% more damage. All armed robots will then cost ROBOTCOSTREL more.";
            lang["UPGRADE_DISTANCE_NAME"] = "Vista";
            lang["UPGRADE_DISTANCE_DESC"] = "With UPGRADE_DISTANCE_NAME all your robots' range of vision increases up to 66%. Opponents can then be attacked earlier. Increase of cost: ROBOTCOSTREL";
            lang["UPGRADE_HEALTH_NAME"] = "Hardening";
            lang["UPGRADE_HEALTH_DESC"] = "UPGRADE_HEALTH_NAME increases maximum health of all robots up to 20%. Your costs for all robots will raise by ROBOTCOSTREL.";
            lang["UPGRADE_KOTIME_NAME"] = "E-Shocker";
            // One description can hold the same token twice. string.Replace replaces every
            // occurrence, so both ROBOTS_EMP_NAME tokens become "EMP".
            lang["UPGRADE_KOTIME_DESC"] = "Affects only ROBOTS_EMP_NAME. Increases the time an opponent is disabled by UPGRADEIMPACTINPERCENT when hit by ROBOTS_EMP_NAME. Increase of cost: ROBOTCOSTREL";
            lang["UPGRADE_CONVERTER_NAME"] = "Updater";
            lang["UPGRADE_CONVERTER_DESC"] = "Affects only ROBOTS_CONVERTER_NAME. Shortens the time ROBOTS_CONVERTER_NAME needs to convert an opponent by UPGRADEIMPACTINPERCENT. Increase of cost: ROBOTCOSTREL";
            lang["UPGRADE_ENERGYSHIELDPOWER_NAME"] = "Powerizer";
            lang["UPGRADE_ENERGYSHIELDPOWER_DESC"] = "Affects only ROBOTS_ENERGY_NAME. Increases the power of ROBOTS_ENERGY_NAME's shield by UPGRADEIMPACTINPERCENT. Increase of cost: ROBOTCOSTREL";
            lang["UPGRADE_ENERGYSHIELDRADIUS_NAME"] = "Ambit";
            lang["UPGRADE_ENERGYSHIELDRADIUS_DESC"] = "Affects only ROBOTS_ENERGY_NAME. Increases the radius of ROBOTS_ENERGY_NAME's shield by UPGRADEIMPACTINPERCENT. Increase of cost: ROBOTCOSTREL";
            lang["UPGRADE_FLYTRANSPORT_NAME"] = "Propuls";
            lang["UPGRADE_FLYTRANSPORT_DESC"] = "Affects only ROBOTS_FLY_NAME. Increases ROBOTS_FLY_NAME's transportation speed by UPGRADEIMPACTINPERCENT. Increase of cost: ROBOTCOSTREL";
            lang["UPGRADE_ICETIME_NAME"] = "Freezy";
            lang["UPGRADE_ICETIME_DESC"] = "Affects only ROBOTS_ICE_NAME. Increases the time robots stay frozen by UPGRADEIMPACTINPERCENT. Increase of cost: ROBOTCOSTREL";
            lang["UPGRADE_OILTIME_NAME"] = "Dead Oil";
            lang["UPGRADE_OILTIME_DESC"] = "Affects only ROBOTS_OIL_NAME. Increase the time robots stay slow when oiled by UPGRADEIMPACTINPERCENT. Increase of cost: ROBOTCOSTREL.";
            lang["UPGRADE_RECYCLERQUALITY_NAME"] = "Burnup";
            // This English description uses DEFAULTIMPACT and UPGRADEIMPACT rather than
            // UPGRADEIMPACTINPERCENT. Neither is in ReplaceAllDevNames, so both remain in the
            // stored text.
            lang["UPGRADE_RECYCLERQUALITY_DESC"] = "Affects only ROBOTS_RECYCLER_NAME. Increases the credits you get per barrel from DEFAULTIMPACT to UPGRADEIMPACT. Increase of cost: ROBOTCOSTREL.";
            lang["UPGRADE_SPYMORECREDITS_NAME"] = "Capitalist";
            // Three tokens in one value: UPGRADE_SPYMORECREDITS_NAME becomes "Capitalist",
            // ROBOTS_SPY_NAME becomes "CowBot", and UPGRADEIMPACTINPERCENT is left as written.
            lang["UPGRADE_SPYMORECREDITS_DESC"] = "Affects only ROBOTS_SPY_NAME. With UPGRADE_SPYMORECREDITS_NAME your ROBOTS_SPY_NAME can steal UPGRADEIMPACTINPERCENT more money from your opponent. Increase of cost: ROBOTCOSTREL.";

            // Arena messages. The numbers inside keys such as BOB_ARENA_1_SCORE_20000_1 are part
            // of the identifier; this class never reads them as values.
            lang["BOB_ARENA_SPECIAL_REACHED"] = "Special Limit reached!";

            lang["BOB_ARENA_1_SCORE_20000_1"] = "Wow. You are good. Did you notice the running engine in front of the bridge? It has been activated now.";
            lang["BOB_ARENA_1_SCORE_20000_2"] = "You can only click once on it and this thing destroys ALL robots currently on the bridge. Also your own robots. So be careful.";

            lang["BOB_ARENA_2_SCORE_20000_1"] = "Special limit reached. Did you notice these crystals in front of the bridge? They have been activated now.";
            lang["BOB_ARENA_2_SCORE_20000_2"] = "You can only click once on them and they'll destroy ALL robots currently on ground. Also your own robots. So be careful.";

            lang["BOB_ARENA_3_SCORE_20000_1"] = "Special Limit reached. Did you notice the meteor in front of the bridge? It has been activated now.";
            lang["BOB_ARENA_3_SCORE_20000_2"] = "You can only click once on it and this thing destroys ALL robots currently on screen. Also your own robots. So be careful.";

            // Dialogue lines follow, keyed by speaker, stage and step, as in BOB_TUTORIAL_1_11,
            // BOB_LEVEL_3_02 and NUT_LEVEL_4_00. Step numbers are not contiguous; for example,
            // 1_18 jumps to 1_20 and then 1_30. Code that builds keys by counting must allow for
            // gaps.
            lang["BOB_TUTORIAL_1_DIALUP"] = "Connection established...";

            // § characters are stored literally. Neither InitLanguages nor the substitution step
            // removes or interprets them, so whatever displays this text receives them unchanged.
            lang["BOB_TUTORIAL_1_11"] = "21st century. And all they gave me is a dial-up modem. §§What a poor nation...";
            lang["BOB_TUTORIAL_1_12"] = "Nice... §§at last a picture appears... §§§What the hell?!";
            lang["BOB_TUTORIAL_1_13"] = "Oh no, I can't believe it! §§You have driven this Recycler into suicide...";
            lang["BOB_TUTORIAL_1_14"] = "You sneaky piece of metal. §In superior number even the biggest fool could win.";
            lang["BOB_TUTORIAL_1_15"] = "Ok Bob... §calm down. §They're only mechanical creatures. §§PIECE OF METAL!";
            lang["BOB_TUTORIAL_1_16"] = "I'm sorry! §Allow me to introduce myself. §§My Name is Bob.";
            lang["BOB_TUTORIAL_1_17"] = "I will advise you through all battles.";
            lang["BOB_TUTORIAL_1_18"] = "But now... §§Pay attention! We'll go on...";

            lang["BOB_TUTORIAL_1_20"] = "Why did my boss pick you? §Knock-out price? §§Man of principles?";
            lang["BOB_TUTORIAL_1_21"] = "Working for the government is quite unrewarding. §No cure, §no pay. §§Push yourself!";
            lang["BOB_TUTORIAL_1_22"] = "I think you can deal with the rest on your own! §What's for lunch today?...Hmm, I'm outta here!";

            lang["BOB_TUTORIAL_1_30"] = "You're already finished?§ Quite a short lunch break. §Ok. But nevertheless, §go on. We count on you.";

            lang["BOB_LEVEL_1_10"] = "Congratulations! You finished the tutorial. §Now it's time to kick their asses. Get 10 of your robots through their portal to teach them a lesson.";
            // Dialogue embeds tokens too: after the rebuild, this line ends "First one is
            // Pistol:".
            lang["BOB_LEVEL_1_11"] = "But before you start, I'll activate all robots we could steal from the opponents base so far. First one is ROBOTS_PISTOL_NAME:";
            lang["BOB_LEVEL_1_12"] = "Yes, exactly. §This is the piece of metal that destroyed your ROBOTS_RECYCLER_NAME. §By the way: we need a lot of credits to produce it.";
            lang["BOB_LEVEL_1_13"] = "The second one is new. §Your predecessor could steal it some time ago. §We call it ROBOTS_SHOTGUN_NAME. §It fires scattered bullets and so it's even more expensive.";
            // Tokens of both kinds in one line: ROBOTS_RECYCLER_NAME becomes "Recycler" and
            // UPGRADE_RECYCLERQUALITY_NAME becomes "Burnup".
            lang["BOB_LEVEL_1_14"] = "Finally, ROBOTS_RECYCLER_NAME has a new special upgrade called UPGRADE_RECYCLERQUALITY_NAME. §This upgrade is only available for this one.";
            lang["BOB_LEVEL_1_15"] = "Stop talking, Bob! §Mankind is in danger. §§§Oh, are you still with me?! §§Go ahead!";

            lang["BOB_LEVEL_1_20"] = "Incredible... §§You made it! §I think I deserve a beer...";
            lang["BOB_LEVEL_1_21"] = "You made it possible to steal the construction plans of a new robot called ROBOTS_ICE_NAME from the opponents base. §Keep fighting!";

            lang["BOB_LEVEL_2_00"] = "Ahhh, §beautiful. ROBOTS_ICE_NAME can freeze others. §I recommend you to use it if you want to stop others for a short time.";
            lang["BOB_LEVEL_2_01"] = "Have a look, §it's so sexy... §§I mean §cold. §§§Besides, it has a new upgrade called UPGRADE_ICETIME_NAME.";
            // The trailing space inside this literal is kept as part of the text.
            lang["BOB_LEVEL_2_02"] = "With UPGRADE_ICETIME_NAME opponent robots are freezed even longer and following robots will be forced to stop for a longer time. ";
            lang["BOB_LEVEL_2_03"] = "Wait... §§I'm receiving a new message... . §§§Holy crap! §That's no good, man. §They'll send an unknown robot. Watch out!";

            lang["BOB_LEVEL_2_10"] = "Oh my god. §You made me sweat bullets. §Sombody call an ambulance! §This is just... §they expect too much of me.";
            lang["BOB_LEVEL_2_11"] = "Don't panic, Bob. §We're safe. §§Ehmm, §§§well done! §§I won't go into hysterics. §Everything's alright...";

            lang["BOB_LEVEL_3_00"] = "There are 2 new messages, §first one is: I need new diapers, §second one: you gained a new robot called ROBOTS_LASER_NAME.";
            lang["BOB_LEVEL_3_01"] = "It fires a very powerful laser and it attacks from a longer distance then others do. §Try to combine it with ROBOTS_ICE_NAME.";
            lang["BOB_LEVEL_3_02"] = "Oh, no...§§not again! §They'll send another unknown robot. §Who is responsible for this?! §§I'll get him no matter who it actually is.";
            lang["BOB_LEVEL_3_03"] = "In the meantime try to pull through 10 robots. §As we found out this is their absolute limit.";
            lang["BOB_LEVEL_3_04"] = "Once you reach this limit, they stop sending new robots for a while. §And it reduces the risk of a heart attack. §Go on!";

            lang["BOB_LEVEL_3_10"] = "Bleeding hell! §§Since when do robots fly? §Unbelievable!";
            lang["BOB_LEVEL_3_11"] = "What's happening here? §§Someone tries to break our connection... §§I'll come back to...§§you.";

            lang["BOB_LEVEL_4_00"] = "Surrounded by incompetents... §unable to hold a simple connection ... §§Get away academics. §Let me do it myself.";
            lang["BOB_LEVEL_4_01"] = "Connected! §I had lost you for a short period of time. §Could be a swarm of birds. §Could also be a swarm of boobies.";
            lang["BOB_LEVEL_4_02"] = "To hell with ...";
            lang["BOB_LEVEL_4_03"] = "No introduction please, this would overstretch my nerves.";
            lang["BOB_LEVEL_4_04"] = "It's his fault! §§I mean: §it is your fault, NUT!";
            lang["BOB_LEVEL_4_05"] = "Oh damn, §the Nut is preparing for a battle. §Here's a short overview of your new robot ROBOTS_FLY_NAME:";
            lang["BOB_LEVEL_4_06"] = "To transport any robot, first release ROBOTS_FLY_NAME and the robot you want to transport after it.";
            lang["BOB_LEVEL_4_07"] = "ROBOTS_FLY_NAME also has an upgrade called UPGRADE_FLYTRANSPORT_NAME to shorten transport time. §Look out! The battle goes on...";

            lang["BOB_LEVEL_4_10"] = "You win! §I can't believe it! §You stopped the invasion. §Now YOU get a beer!";
            lang["BOB_LEVEL_4_11"] = "I think we are done here. §§But there is another platform. §You'll meet me there.";

            // Lines for the second speaker use the NUT_ prefix with the same stage and step
            // numbering as the BOB_ lines of that stage.
            lang["NUT_LEVEL_4_00"] = "Who dares to call me booby?";
            lang["NUT_LEVEL_4_01"] = "Hell? §No. §§Allow me to introduce myself.";
            lang["NUT_LEVEL_4_02"] = "My name is Nut. §I am the leader of all robots. §§My subjects reported difficulties to me. §Who's responsible for this?";
            lang["NUT_LEVEL_4_03"] = "You dare to make me responsible? §You'll soon be sorry!";

            lang["NUT_LEVEL_4_10"] = "You have even more luck than judgement. §Next time I'll take control...";

            lang["BOB_LEVEL_5_00"] = "Wow! §Look at these crystals. §Beautiful. §But also robots come to earth from this platform. We must stop them!";
            lang["BOB_LEVEL_5_01"] = "There's a new robot ROBOTS_EMP_NAME available. §It puts opponents on ground and following robots trample them down.";
            lang["BOB_LEVEL_5_02"] = "ROBOTS_EMP_NAME also has an upgrade called UPGRADE_KOTIME_NAME. With this upgrade your opponents lay on the ground longer.";

            lang["BOB_LEVEL_5_03"] = "Hell? §He damned me ...";
            lang["BOB_LEVEL_5_04"] = "Me.";
            lang["BOB_LEVEL_5_05"] = "Who?";
            lang["BOB_LEVEL_5_06"] = "Nut?";
            lang["BOB_LEVEL_5_10"] = "Noob! §He called me noob ...";
            lang["BOB_LEVEL_5_11"] = "You are a noob, Nut! §§§He's gone ... §§But, well done. §Good job!";

            lang["NUT_LEVEL_5_00"] = "Aaaahhhh. §§Good morning everyone! §§§I mean, §to hell with you, mankind! §You'll definitively lose THIS battle.";
            lang["NUT_LEVEL_5_01"] = "I damned him.";
            lang["NUT_LEVEL_5_02"] = "Him.";
            lang["NUT_LEVEL_5_03"] = "What?";
            lang["NUT_LEVEL_5_04"] = "My head is spinning.";
            lang["NUT_LEVEL_5_10"] = "Come off it! §My new robot will kick your ass. §You noob!";
            lang["NUT_LEVEL_5_11"] = "Oh, no! §I'm out!";

            lang["BOB_LEVEL_6_00"] = "Me? §§§HE is fighting against you, not me. §§I only help out.";
            lang["BOB_LEVEL_6_01"] = "Sissy?! §§Ok, calm down, Bob! §§§§§Hey buddy. §§Call the fire service, we've got a flame throwing robot called ROBOTS_FLAME_NAME.";
            lang["BOB_LEVEL_6_02"] = "Once an opponent blazes up, §it will lose health constantly for a period of time.";
            lang["BOB_LEVEL_6_03"] = "Go on. §Show him that we aren't sissies.";

            lang["BOB_LEVEL_6_10"] = "Hey sissy! §§§§Nut? §§§§Come out and be a man! §§§Was there something else? §§§§Sissy?!";
            lang["BOB_LEVEL_6_11"] = "He won't come out. §§What a sissy! Isn't he? §§You showed him how to do it, man! §Good job!";

            lang["NUT_LEVEL_6_00"] = "Miserable earthlings. §§May I introduce ROBOTS_OIL_NAME to you? §§Who this is?";
            lang["NUT_LEVEL_6_01"] = "ROBOTS_OIL_NAME will be my secret weapon against §you, §§Bob!";
            lang["NUT_LEVEL_6_02"] = "§I'm sorry but,... §§I'll kill both of you then. §Sissies!";

            // The percentage and year in this line are plain text, not tokens, so no replacement
            // touches them.
            lang["BOB_LEVEL_7_00"] = "My boss praises you, §he is even willing to give you a raise of 0.1% in the next decade. §Now that's very impressive.";
            lang["BOB_LEVEL_7_01"] = "In my 6-year term I never got a raise. §Be proud of yourself.";
            lang["BOB_LEVEL_7_02"] = "Now, let me get back to the robot invasion. §Nut is a sissy and I have my ups and downs.";
            lang["BOB_LEVEL_7_03"] = "But you gained a new robot, §again. §We call it ROBOTS_OIL_NAME §like Nut does.";
            lang["BOB_LEVEL_7_04"] = "It can slow down opponents very effectively. §Combine it with your ROBOTS_FLAME_NAME and opponents will be destroyed immediately.";
            lang["BOB_LEVEL_7_05"] = "It also has an upgrade UPGRADE_OILTIME_NAME by which robots are slowed down for a longer time.";
            lang["BOB_LEVEL_7_06"] = "I'll show you ... §§§I mean HE will show you, who the sissy is §you dirty piece of metal!";

            lang["BOB_LEVEL_7_07"] = "He always wants the last word. §§§SISSY!";
            lang["BOB_LEVEL_7_08"] = "Sissy!";
            lang["BOB_LEVEL_7_09"] = "Ahhh! Come on, §spank his ass!";

            lang["BOB_LEVEL_7_10"] = "Thank goodness! §You have survived. §His new robot is very specific. §We will analyze it in detail.";
            lang["BOB_LEVEL_7_11"] = "I'm getting worried. §Because we don't know what comes next. §Be careful. §Good job! §§Where is my beer?";

            lang["NUT_LEVEL_7_00"] = "Ups and downs, come on. §Are you telling stories again? §You are a sissy, nothing more!";
            lang["NUT_LEVEL_7_01"] = "We will see, §I have a very specific robot. §And this time I won't tell you - no. §I will show you!";
            lang["NUT_LEVEL_7_02"] = "Sissy?";
            lang["NUT_LEVEL_7_03"] = "You are a sissy.";
            lang["NUT_LEVEL_7_04"] = "Sissy.";
            lang["NUT_LEVEL_7_10"] = "Damnation! §Where is my ROBOTS_MINE_NAME? §Oh, they are listening ...";

            lang["BOB_LEVEL_8_00"] = "Bob to Nut! §§§§§Bob to Sissy!";
            lang["BOB_LEVEL_8_01"] = "Withdraw your pieces of metal and shut down your portals!";
            lang["BOB_LEVEL_8_02"] = "Calm down ... §§calm down. §§Dude, §we activated ROBOTS_CONVERTER_NAME. §Use it to convert opponents.";
            lang["BOB_LEVEL_8_03"] = "Its upgrade UPGRADE_CONVERTER_NAME shortens the time you need to convert an opponent.";
            lang["BOB_LEVEL_8_04"] = "Be careful. §Nut is not as talkative as before.";

            lang["BOB_LEVEL_8_10"] = "Beautiful, you made it. §I just can't believe it. §You stopped the invasion on this platform.";
            lang["BOB_LEVEL_8_11"] = "There's only one left. §I'll tell you more, when you get there. §Very good, man!";

            lang["NUT_LEVEL_8_00"] = "Sissy here! §§Damn, Nut here! §What do you want from me?!";
            // Runs of § separated by dots and spaces are text too; nothing here collapses or trims
            // them.
            lang["NUT_LEVEL_8_01"] = "Let me think about it §. §§. §§§. §Sissy!";
            lang["NUT_LEVEL_8_10"] = "Do you really think you won? §§No, I just let you win. §I love to play with both of you, Bob §and YOU.";

            lang["BOB_LEVEL_9_00"] = "What the hell?!";
            lang["BOB_LEVEL_9_01"] = "In the darkness §I get into a panic. §§Nut, §can you turn on the light please?";
            lang["BOB_LEVEL_9_02"] = "Ok, ok. §You are a sissy! §Come on, dude, let's stop the last invasion.";
            lang["BOB_LEVEL_9_03"] = "First you gained a new robot called ROBOTS_MINE_NAME. §It does not attack opponents, §it only lays mines in the opponents way.";
            lang["BOB_LEVEL_9_04"] = "Ok, dude. §Send 10 robots through their portal and I will find out more about this platform. §Go on!";
            lang["BOB_LEVEL_9_05"] = "Be that as it may, §go on!";

            lang["BOB_LEVEL_9_10"] = "Unbelievable! §Good job, man. §Where is the beer?";
            lang["NUT_LEVEL_9_00"] = "You're right, sissy! §§Welcome to hell.";
            lang["NUT_LEVEL_9_01"] = "Let me think about it.";
            lang["NUT_LEVEL_9_02"] = "Dear subjects. §You know what to do ... §§§Yes, stop sissy. §Very attentive. §Go on!";
            lang["NUT_LEVEL_9_10"] = "It's going to be ever more thrilling, huh? §Don't think you have won, §again I let you win!";

            lang["BOB_LEVEL_10_00"] = "I have 2 new messages, §first: I've got a nightscope now, so I don't have to fear anymore. And second: §you gained ROBOTS_ENERGY_NAME.";
            lang["BOB_LEVEL_10_01"] = "ROBOTS_ENERGY_NAME supports your surge of robots by protecting them with an invisible energy shield.";
            lang["BOB_LEVEL_10_02"] = "Put it between other robots to protect those ahead and behind with upgradeable energy.";
            lang["BOB_LEVEL_10_03"] = "It has 2 upgrades. With UPGRADE_ENERGYSHIELDPOWER_NAME you increase the power of the energy shield, so that the protection becomes stronger.";
            lang["BOB_LEVEL_10_04"] = "And with UPGRADE_ENERGYSHIELDRADIUS_NAME you increase the range of the energy shield, so that more robots can be protected.";
            lang["BOB_LEVEL_10_05"] = "Use it if you want to protect important units or §use it as you like. §You know what I mean.";
            lang["BOB_LEVEL_10_06"] = "Of course I do. Did you read the latest edition? I was beside myself with joy. §I mean... §§§Leave me alone!";
            lang["BOB_LEVEL_10_07"] = "He doesn't know the first thing. §Where is my magic spell to let him kick himself. §§Are you still there?! §Go on!";
            lang["BOB_LEVEL_10_10"] = "Hey sissy! §§Nut? §§§Looks like you already lead your trump. §What comes next? §§§Nut?";
            lang["BOB_LEVEL_10_11"] = "He's trying to hide something. §What a sissy! §§Well done, dude. §Now we have ALL robots. §I will tell you more on the next stage!";

            lang["NUT_LEVEL_10_00"] = "Bob is absolutely delighted with ROBOTS_ENERGY_NAME, huh?! Do you like fantasy?";
            lang["NUT_LEVEL_10_01"] = "Ha, ha! §Isn't that funny? §§Talking to you is nice, Bob! §But now it's time for my last secret weapon.";
            lang["NUT_LEVEL_10_02"] = "I won't tell you. §You will see it in action!";
            lang["NUT_LEVEL_10_03"] = "Dear subjects! §Close the conversation §.§.§. §§Incompetent people! §§Yes, §NOW!";

            lang["BOB_LEVEL_11_00"] = "Be aware! §There could be a trick to it! §Nobody is so brainless!";
            lang["BOB_LEVEL_11_01"] = "Let me introduce the last robot called ROBOTS_SPY_NAME.";
            lang["BOB_LEVEL_11_02"] = "ROBOTS_SPY_NAME follows its own route to the opponents base and steals credits before he continues moving to the portal.";
            lang["BOB_LEVEL_11_03"] = "With its upgrade UPGRADE_SPYMORECREDITS_NAME you can steal even more credits.";
            lang["BOB_LEVEL_11_04"] = "Don't forget: §Nut must change his strategy, because he doesn't have any new robots available. §Be careful!";

            lang["BOB_LEVEL_11_10"] = "I guess he is a little bit pissed off about it. §Well done. §Prepare for the final battle!";

            lang["NUT_LEVEL_11_00"] = "Ahhh ... §What a wunderful day, §§birds are burning, §sorrow far and wide. §§Beautiful ... §§§Oh, §I forgot!";
            lang["NUT_LEVEL_11_01"] = "Are we still fighting? §§To hell §I mean §over here with you. §I'll smash you down, human species!";
            lang["NUT_LEVEL_11_02"] = "Subjects! §Prepare our units! §Don't forget to tell them what we discussed!";

            lang["NUT_LEVEL_11_10"] = "Come off it! §Subjects, §what the hell did you tell them?!";
            lang["NUT_LEVEL_11_11"] = "I said KILL not STILL! §§§What? §I don't lisp! §Prepare for the final fight!";

            lang["BOB_LEVEL_12_00"] = "The band begins to play! §Go on, stop the invasion. §The final battle begins ... §NOW!";
            lang["BOB_LEVEL_12_10"] = "Dude, you made it. §You stopped the robot invasion! §You defended your world! §Where is the beer?";
            lang["BOB_LEVEL_12_11"] = "Mankind is safe now! Thank you! Now come back to earth, my boss wants to talk to you! (Connection lost)";

            lang["NUT_LEVEL_12_10"] = "That's impossible! §No way, §I have to take this personally. §Some day I'll come back and ... (Connection lost)";

            //Demolevel
            lang["BOB_LEVEL_DEMO_00"] = "Calm down, Bob ... §§ calm down. §§Don't be so sure, §piece of metal! §Perhaps our volunteer will defeat you!";
            // Demo-level dialogue uses DEMO in place of a stage number but otherwise follows the
            // same BOB_LEVEL_/NUT_LEVEL_ key scheme.
            lang["BOB_LEVEL_DEMO_01"] = "I welcome you! §I am Bob, your supporter. §We will work together §or rather: you fight, I help out morally.";
            lang["BOB_LEVEL_DEMO_02"] = "Do not listen to Nut! §He is a villain, and the most dangerous one at that. §But don't worry!";
            lang["BOB_LEVEL_DEMO_03"] = "Try to get 10 robots through the opponents portal, §then Nut will shut up! At least I hope so. §Over and out.";
            lang["BOB_LEVEL_DEMO_10"] = "Hey dude, §well done. §You've got what it takes to fight the enemy. §§Where is the beer?";

            lang["NUT_LEVEL_DEMO_00"] = "Ahhh... §§What a wunderful day to give someone a beating. §§Bob? §§§Sissy?!";
            lang["NUT_LEVEL_DEMO_01"] = "Any volunteer?! §§Who dares to fight against me?";
            lang["NUT_LEVEL_DEMO_02"] = "Yo! §volunteer, §I'll give you 5 seconds to disappear without trace. §Can you hear me?";
            // This line mixes § and $ inside a word. Both are kept verbatim in the table, and
            // ReplaceAllDevNames touches neither character.
            lang["NUT_LEVEL_DEMO_03"] = "Who do you think you are? §I am Nut, the biggest, strongest, most beautiful, intel§§l§$le$§§iga$§ent guy.";
        }
        else if (language == Language.German)
        {
            // German branch: the same kinds of keys as above, with German text. Values are
            // overwritten key by key, so switching from English to German replaces every key
            // written here. Text stays English for any key that only the English branch writes.
            lang["MULTI_DESC"] = "Du kannst auch Einzelspieler spielen während das Spiel für dich sucht.";
            lang["MULTI_AUTOCONNECT"] = "Automatisch verbinden";
            lang["MULTI_AUTOCONNECT_DESC"] = "(Du wirst mit dem ersten vorhandenen Spieler verbunden)";
            lang["MULTI_FINDMULTIGAME"] = "Finde...";
            lang["MULTI_CANCEL"] = "Abbrechen";
            lang["MULTI_SEARCHING"] = "Suche";
            lang["MULTI_CLICKHERE"] = "Klicke hier";
            lang["MULTI_FOUND"] = "gefunden";
            lang["MULTI_INVITINGPLAYER"] = "Lade Spieler ein...";
            lang["MULTI_INVITATIONFROM"] = "Einladung von";
            lang["MULTI_ACCEPTED"] = "akzeptiert";
            lang["MULTI_DECLINED"] = "abgewiesen";
            lang["MULTI_CANCELED"] = "abgebrochen";
            lang["MULTI_FAILEDTOCONNECT"] = "Konnte nicht verbinden";
            lang["MULTI_ACCEPT"] = "Akzeptieren";
            lang["MULTI_DECLINE"] = "Abweisen";
            lang["MULTI_NEWMATCH"] = "Neues Match";
            lang["MASTER_SERVER_DOWN"] = "Konnte nicht mit Master Server verbinden. Bitte versuche es in 5 Minuten wieder.";
            lang["PLAYER_DISCONNECTED"] = "hat sich getrennt";
            lang["CLIENT_GAVEUP"] = "Spieler hat aufgegeben";
            // Letters such as ä and ü are ordinary characters in the .NET string. Lookups are
            // unaffected because the keys themselves stay ASCII.
            lang["LOBBY_CHOOSELEVEL"] = "Wähle ein Level";
            lang["LOBBY_LEVELSETTINGS"] = "Level Einstellungen";
            lang["LOBBY_CHOOSEROBOTS"] = "Wähle Roboter";
            lang["LOBBY_CHOOSEMAXPORTAL"] = "Setze Portal Grenze";
            lang["GAMEOVER"] = "Game Over";
            lang["LOADING"] = "Daten werden geladen...";
            lang["INTRO_PRESSSTARTTOCONTINUE"] = "Drücke beliebigen Knopf um Fortzufahren...";
            lang["CAMPAIGN"] = "Kampagne";
            lang["BONUS"] = "Bonus";
            lang["APPLY"] = "Übernehmen";
            lang["CLOSE"] = "Weg!";
            lang["INFORMATION"] = "Informationen";
            lang["OK"] = "Ok";
            lang["QUESTION"] = "Frage";
            lang["BACK"] = "Zurück";
            // NEXT and CONTINUE hold the same text "Weiter" but remain separate keys, so either
            // can change without affecting the other.
            lang["NEXT"] = "Weiter";
            lang["CONTINUE"] = "Weiter";
            lang["CREDITS"] = "Mitwirkende";
            lang["EXIT"] = "Beenden";
            lang["ASKAREYOUSURE"] = "Bist Du sicher?";
            lang["MULTIPLAYER"] = "Mehrspieler";
            lang["HIGHSCORES"] = "Highscores";
            lang["ADD_SCORE"] = "Punkte eintragen";
            lang["NOT_RANKED"] = "Noch nicht gelistet";
            lang["OPTIONS"] = "Optionen";
            lang["PAUSE"] = "Pause";
            lang["SINGLEPLAYER"] = "Einzelspieler";
            lang["TUTORIAL"] = "Einführung";
            lang["YES"] = "Ja";
            lang["NO"] = "Nein";
            lang["EQUIPMENU"] = "Ausrüstmenu";
            lang["UPGRADEMENU"] = "Upgrade Menü";
            lang["CLIENTREADY"] = "Fertig";
            lang["COMMENT"] = "Kommentar:\n(optional)";
            lang["CONNECT"] = "Verbinden";
            lang["ENTERPASSWORD"] = "Passwort eingeben:";
            lang["GAMENAME"] = "Spielname:";
            lang["GRID_COMMENT"] = "Kommentar";
            lang["GRID_EMPTY"] = "Kein Server vorhanden...";
            lang["GRID_PASSWORDREQUIRED"] = "PW";
            // "#S" replaces the English "#P": abbreviations are translated along with full words.
            lang["GRID_PLAYERS"] = "#S";
            lang["GRID_SERVERNAME"] = "Servername";
            lang["GRID_STATUS"] = "Status";
            lang["GRID_STATUSLOBBY"] = "Lobby";
            lang["GRID_STATUSPLAY"] = "Spielen";
            lang["HOST"] = "Spiel erstellen";
            lang["LOBBY"] = "Lobby";
            lang["RANK"] = "Rang";
            lang["SCORES"] = "Punkte";
            lang["NICKNAME"] = "Spitzname";
            lang["CHRONOLOGY"] = "Datum";
            lang["LOBBYCHAT"] = "Chat";
            lang["LOBBYPLAYERLIST"] = "Status";
            lang["NOTALLCLIENTSARECONNECTED"] = "Warte bis weitere Spieler verbunden sind!";
            lang["DONTPLAYALONE"] = "Alleine Spielen ist nicht erlaubt!";
            lang["PASSWORD"] = "Passwort:(optional)";
            lang["REFRESH"] = "Aktualisieren";
            lang["SEND"] = "Senden";
            lang["STARTSERVER"] = "Spiel starten";
            lang["CHOOSELANGUAGE"] = "Sprachen zur Auswahl:";
            lang["CHOOSENICKNAME"] = "Spitzname:";
            lang["FULLSCREEN"] = "Vollbild:";
            lang["GAME"] = "Spiel";
            lang["GRAPHICS"] = "Grafik";
            lang["AUDIO"] = "Audio";
            lang["MUSICVOLUME"] = "Musik";
            lang["QUALITY"] = "Qualität:";
            lang["QUALITYBEAUTIFUL"] = "Am besten";
            lang["QUALITYFANTASTIC"] = "Fantastisch";
            lang["QUALITYFAST"] = "Schnell";
            lang["QUALITYFASTEST"] = "Am Schnellsten";
            lang["QUALITYGOOD"] = "Gut";
            lang["QUALITYSIMPLE"] = "Einfach";
            lang["RESOLUTION"] = "Auflösung:";
            lang["SOUNDVOLUME"] = "Sound";
            lang["NETWORK_FAILED_TO_CONNECT"] = "Konnte nicht verbinden";
            lang["NETWORK_INVALID_PASSWORD"] = "Ungültiges Passwort";
            lang["NETWORK_SERVER_IS_FULL"] = "Server ist voll";
            lang["NETWORK_UNEXPECTED_ERROR"] = "Unerwarteter Fehler aufgetreten!";
            lang["NEXT_LEVEL"] = "Nächstes Level";
            lang["RESTART"] = "Neu starten";
            lang["ROBOTS_KILLED"] = "Roboter zerstört";
            lang["ROBOTS_LOST"] = "Roboter verloren";
            lang["BARRELS_COLLECTED"] = "Fässer gesammelt";
            lang["TIME_NEEDED"] = "Zeit gebraucht";
            lang["UPGRADE_TITLE"] = "Erweiterungen";
            lang["YOU_LOOSE"] = "Verloren!";
            lang["YOU_WIN"] = "Gewonnen!";
            lang["EVALUATING"] = "Ausgewertet !";
            lang["YOUR_SCORES"] = "Deine Punkte";
            lang["NEWRECORD"] = "Neuer Rekord";
            lang["CREATEDANDDESIGNED"] = "Idee und Umsetzung:";
            lang["CONCEPTANDDEVELOPMENT"] = "Konzept und Entwicklung";
            lang["DESIGNANDARTISTING"] = "Design und Grafik";
            lang["SOUNDSANDMUSIC"] = "Sound und Musik";
            lang["SPECIALTHANKS"] = "Besonderer Dank";
            lang["SPECIALTHANKS_TEXT"] = "An unsere Community, an alle Personen, die uns geholfen haben das Spiel zu entwickeln. Danke an die Unity3D Community.";
            lang["LEGAL"] = "Rechtlicher Hinweis";
            lang["ALLRIGHTSRESERVED"] = "Alle Rechte vorbehalten.";
            lang["MOREINFORMATION"] = "Mehr Informationen unter:";
            lang["LEGAL"] = "Rechtlicher Hinweis";
            lang["PUBLISHER_NAME"] = "Selrania Games GmbH & Co. KG";
            lang["PUBLISHER_THANKS"] = "Special thanks to";

            // German tutorial pages keep the same TUTORIAL_nn_TITLE and _TEXT_mm keys, with \n
            // breaks placed for the German wording. The number of lines for one key can differ
            // between languages.
            lang["TUTORIAL_00_TITLE"] = "Willkommen zu 'Power of Defense'";
            lang["TUTORIAL_00_TEXT_00"] = "In Einer Fernen Zukunft Ist Ein Krieg Zwischen Ro-\nbotern Und Menschen Ausgebrochen. Als Die Letzte\nHoffnung Auf Erden Besteht Deine Aufgabe Darin\nDie Invasion Aus Dem Paralleluniversum Zu Stoppen.\nDa Alle Konventionellen Waffen Wirkungslos Sind,\nBist Du Gezwungen Sie Mit Ihren Eigenen Waffen\nZu Schlagen.";
            lang["TUTORIAL_00_TEXT_01"] = "Deine Regierung Hat Eine Arena Zwischen Den Paral-\nleluniversen Gefunden, Woher Die Roboter Auf Die\nErde gelangen. Jetzt Liegt Es An Dir!";

            lang["TUTORIAL_01_TITLE"] = "Deine Aufgabe";
            lang["TUTORIAL_01_TEXT_00"] = "Deine Aufgabe Besteht Darin, Eine Vorgegebene\nAnzahl Von Robotern Durch Das Gegnerische\nPortal Zu Schleusen.";
            lang["TUTORIAL_01_TEXT_01"] = "Aber Sei Auf Der Hut!";
            lang["TUTORIAL_01_TEXT_02"] = "Auch Dein Gegner Produziert Roboter,\nDie Durch Dein Eigenes Portal Auf Die\nErde Gelangen Können.";
            lang["TUTORIAL_01_TEXT_03"] = "Gewinnst Du Ein Level, Erhälst Du Die\nBaupläne Der Roboter deines Gegners.";

            lang["TUTORIAL_02_TITLE"] = "Ausrüsten von Robotern";
            lang["TUTORIAL_02_TEXT_00"] = "Zunächst Musst Du Lernen Einen Rohling-Roboter\nAuszurüsten. Ein Rohling Fährt Automatisch Nach\nBestimmter Zeit Aus Dem Rohlingmacher Heraus.";
            lang["TUTORIAL_02_TEXT_01"] = "Rohlingmacher\nproduziert\nRohling-Roboter";
            lang["TUTORIAL_02_TEXT_02"] = "Der Rohling\nkann durch\nAnklicken mit\nder linken\nMaustaste aus-\ngerüstet\nwerden";

            lang["TUTORIAL_03_TITLE"] = "Das Ausrüstmenu";
            lang["TUTORIAL_03_TEXT_00"] = "Im Ausrüstmenu Kannst\nDu Den Gewünschten Ro-\nbotertypen auswählen.\nJeder Robotertyp Hat Un-\nterschiedliche Preise Und\nFähigkeiten.";
            lang["TUTORIAL_03_TEXT_01"] = "Tipp: Hält Man Den Mauszeiger Über Ein Robotericon, So\nErhält Man Zum Robotertypen Zusätzliche Informationen.";

            lang["TUTORIAL_04_TITLE"] = "Rauslassen von Robotern";
            lang["TUTORIAL_04_TEXT_00"] = "Jetzt Hast Du Einen Für Den Kampf Ausgerüsteten\nRoboter. Jeder Zur Basis Am Nächsten Ausgerüstete\nRoboter Wird Automatisch Herausgelassen.";
            lang["TUTORIAL_04_TEXT_01"] = "Warte Bis Der Re-\ncylcer Die Geg-\nNerische Basis\nErreicht Hat!";
            lang["TUTORIAL_04_TEXT_02"] = "Deine Basis. Lässt\nAusgerüstete Ro-\nBoter Auto-\nMatisch Heraus";

            lang["TUTORIAL_05_TITLE"] = "Bildschirmerklärung";
            lang["TUTORIAL_05_TEXT_00"] = "Dein Geld mit\nDem Roboter\nUnd Upgrades\nGekauft Werden.";
            lang["TUTORIAL_05_TEXT_01"] = "Deine Punktzahl\nFür Alle Zerstör-\nTen Roboter";
            lang["TUTORIAL_05_TEXT_02"] = "Auf Die Parallel-\nErde durchgeschleuste\nRoboter\n(Gut)";
            lang["TUTORIAL_05_TEXT_03"] = "Zur Erde durch-\ngekommene Roboter\n(Nicht Gut)";

            lang["TUTORIAL_06_TITLE"] = "Einsammeln von Ressourcen";
            lang["TUTORIAL_06_TEXT_00"] = "Ein Überlebensnotwendiger Bestandteil Des Spiels Ist\nDas Einsammeln Von Radioaktiven Fässern. Für\nJedes Eingesammelte Fass Erhälst Du Eine Bestimmte\n              Summe Geld.";
            // This German value has no \n, while the English value of the same key breaks after
            // "Recycler And".
            lang["TUTORIAL_06_TEXT_01"] = "Baue 1 Recycler Und Sammle Ein Fass.";
            lang["TUTORIAL_06_TEXT_02"] = "Tipp: Nach Einem Bestimmten Zeit-\nIntervall Lädt Sich Dein Geld\nAutomatisch Geringfügig Auf.";

            lang["TUTORIAL_07_TITLE"] = "Upgrades";
            lang["TUTORIAL_07_TEXT_00"] = "Jedes Upgrade Wirkt Sich Auf Bestimmte Roboter-\nTypen Aus Und Verbessert, Verschnellert Oder Er-\nWeitert Die Fähigkeiten Deiner Roboter.";
            lang["TUTORIAL_07_TEXT_01"] = "Im Rohlingproduzenten Können\nUpgrades Gekauft Werden";
            lang["TUTORIAL_07_TEXT_02"] = "Kauf Ein Beliebiges Upgrade!";
            lang["TUTORIAL_07_TEXT_03"] = "Tipp: Halte Den Mauszeiger Über Ein\nUpgrade Um Genauere Infor-\nMationen Eingeblendet Zu Bekommen.";

            lang["TUTORIAL_08_TITLE"] = "Kombinationen";
            lang["TUTORIAL_08_TEXT_00"] = "Aus Der Reihenfolge Der Herausgelassenen Roboter\nEntstehen Verschiedene Kombinationsmöglichkeiten.\nNeben Deinen Eigenen Kombinationen Gibt Es Pos-\nitive Und Negative Kombinationen:";
            lang["TUTORIAL_08_TEXT_01"] = "Ein positives Beispiel:";
            lang["TUTORIAL_08_TEXT_02"] = "Laser + Ice -> Gegner";
            lang["TUTORIAL_08_TEXT_03"] = "Ein negatives Beispiel:";
            // The leading spaces after \n indent the second line inside the string.
            lang["TUTORIAL_08_TEXT_04"] = "Flame -> Gefrorener\n             Gegner";
            lang["TUTORIAL_08_TEXT_05"] = "Ice Roboter Friert Gegner Ein,\nLaser Roboter Zerstört Gefro-\nrenen Roboter Mit Dem Erstem\nSchuss.";
            lang["TUTORIAL_08_TEXT_06"] = "Gefrorener Roboter Taut\nSofort Auf Und Läuft Weiter.";

            lang["TUTORIAL_09_TITLE"] = "Spezialaktionen";
            lang["TUTORIAL_09_TEXT_00"] = "Sobald Der Spieler Eine Bestimmte Punktzahl Er-\nReicht Hat, Kann Er Eine Spezialaktion Ausführen.\nEine Spezialaktion Zerstört Zum Beispiel Alle Ro-\nBoter Auf Einer Plattform. Der Spieler Wird Auto-\nMatisch Informiert Sobald Eine Spezialaktion\nVerfügbar Ist.";
            lang["TUTORIAL_09_TEXT_01"] = "Danke, Dass Du Dich Entschieden Hast Die Welt Zu\nRetten. Wir Wünschen Dir Dabei Viel Erfolg...";

            // Robots
            lang["ROBOTS_PISTOL_NAME"] = "Pistol";
            // The German robot names are the same words as the English ones, so tokens resolve to
            // the same names in both languages; only the descriptions differ.
            lang["ROBOTS_PISTOL_DESC"] = "Kampfroboter mit Pistole. Greift nur einen Gegner gleichzeitig an.";
            lang["ROBOTS_SHOTGUN_NAME"] = "Shotgun";
            lang["ROBOTS_SHOTGUN_DESC"] = "Kampfroboter mit Schrotflinte. Greift bis zu 3 Gegner gleichzeitig an.";
            lang["ROBOTS_EMP_NAME"] = "EMP";
            lang["ROBOTS_EMP_DESC"] = "Roboter mit EMP-Kanone. Setzt Gegner für eine bestimmte Zeit ausser Gefecht.";
            lang["ROBOTS_FLAME_NAME"] = "Flame";
            lang["ROBOTS_FLAME_DESC"] = "Roboter mit Flammenwerfer. Setzt Gegner kurz in Flammen.";
            lang["ROBOTS_ICE_NAME"] = "Ice";
            lang["ROBOTS_ICE_DESC"] = "Roboter mit Eiskanone. Friert Gegner für eine bestimmte Zeit ein.";
            lang["ROBOTS_LASER_NAME"] = "Laser";
            lang["ROBOTS_LASER_DESC"] = "Kampfroboter mit Laserkanone. Gibt aus weiter Entfernung kräftige Schüsse ab.";
            lang["ROBOTS_OIL_NAME"] = "Oil";
            lang["ROBOTS_OIL_DESC"] = "Roboter mit Ölkanone. Verlangsamt Gegner für eine bestimmte Zeit";
            lang["ROBOTS_CONVERTER_NAME"] = "Converter";
            lang["ROBOTS_CONVERTER_DESC"] = "Roboter mit Computer. Konvertiert andere Robotertypen in einer bestimmten Zeit.";
            lang["ROBOTS_MINE_NAME"] = "Miner";
            lang["ROBOTS_MINE_DESC"] = "Roboter mit Minen. Vermint gegnerischen Weg. Kann Gegner nicht angreifen.";
            lang["ROBOTS_RECYCLER_NAME"] = "Recycler";
            lang["ROBOTS_RECYCLER_DESC"] = "Roboter mit Sauger. Sammelt radioaktive Fässer ein. Kann Gegner nicht angreifen";
            lang["ROBOTS_ENERGY_NAME"] = "Energy";
            lang["ROBOTS_ENERGY_DESC"] = "Roboter mit magischem Stock. Baut ein Schutzschild um eigene Einheiten auf.";
            lang["ROBOTS_FLY_NAME"] = "Fly";
            lang["ROBOTS_FLY_DESC"] = "Kampfroboter mit Flügeln. Fliegt mit zusätzlichem Roboter zur gegnerischen Basis.";
            lang["ROBOTS_SPY_NAME"] = "CowBot";
            lang["ROBOTS_SPY_DESC"] = "Spezial-Kampfroboter. Nimmt kürzeren Weg zur gegnerischen Basis und stiehlt Geld.";

            // German stat labels, shortened with dots like the English set.
            lang["SPEED"] = "Geschw.";
            lang["ATTACKRATE"] = "Ang.Rate";
            lang["ATTACKDAMAGE"] = "Schaden";
            lang["ATTACKDISTANCE"] = "Reichweite";
            lang["HEALTH"] = "Gesundh.";
            lang["KOTIME"] = "KO-Zeit";
            lang["CONVERTERTIME"] = "Konv.Zeit";
            lang["SHIELDPOWER"] = "Schildst.";
            lang["SHIELDRADIUS"] = "Schildgr.";
            lang["TRANSPORTTIME"] = "Fluggeschw.";
            lang["ICETIME"] = "Frier-Zeit";
            lang["OILEDTIME"] = "Öl-Zeit";
            lang["RECYCLERMORECREDITS"] = "Cr./Fass";
            lang["SPYMORECREDITS"] = "Cr./Basis";


            // Upgrades
            lang["UPGRADE_SPEED_NAME"] = "Speedster";
            // This German speed description writes 100% as text, whereas the English one carries
            // UPGRADEIMPACTINPERCENT. The two languages do not hold the same tokens for this key.
            // The hyphen followed by a space inside "Laufge- schwindigkeit" is literal.
            lang["UPGRADE_SPEED_DESC"] = "Erhöht Laufge- schwindigkeit aller Roboter um max. 100%. Kosten für jeden Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_ATTACKRATE_NAME"] = "Reloader";
            lang["UPGRADE_ATTACKRATE_DESC"] = "Erhöht Angriffsrate aller Kampfroboter um max. 100%. Kosten für jeden Kampfroboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_DAMAGE_NAME"] = "Damager";
            lang["UPGRADE_DAMAGE_DESC"] = "Erhöht Schaden aller Kampfroboter um max. 300%. Kosten für jeden Kampfroboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_DISTANCE_NAME"] = "Vista";
            lang["UPGRADE_DISTANCE_DESC"] = "Erhöht Reichweite fast aller Roboter um max. 66%. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_HEALTH_NAME"] = "Hardening";
            lang["UPGRADE_HEALTH_DESC"] = "Erhöht Gesundheit aller Roboter um max. 20%. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_KOTIME_NAME"] = "E-Shocker";
            lang["UPGRADE_KOTIME_DESC"] = "Nur für ROBOTS_EMP_NAME. Gegner bleiben länger am Boden liegen um UPGRADEIMPACTINPERCENT. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_CONVERTER_NAME"] = "Updater";
            lang["UPGRADE_CONVERTER_DESC"] = "Nur für ROBOTS_CONVERTER_NAME. Verkürzt zum Konvertieren benötigte Zeit um UPGRADEIMPACTINPERCENT. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_ENERGYSHIELDPOWER_NAME"] = "Powerizer";
            lang["UPGRADE_ENERGYSHIELDPOWER_DESC"] = "Nur für ROBOTS_ENERGY_NAME. Erhöht Schildstärke um UPGRADEIMPACTINPERCENT. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_ENERGYSHIELDRADIUS_NAME"] = "Ambit";
            lang["UPGRADE_ENERGYSHIELDRADIUS_DESC"] = "Nur für ROBOTS_ENERGY_NAME. Erweitert Schildgrösse um UPGRADEIMPACTINPERCENT. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_FLYTRANSPORT_NAME"] = "Propuls";
            lang["UPGRADE_FLYTRANSPORT_DESC"] = "Nur für ROBOTS_FLY_NAME. Verkürzt Flugzeit um UPGRADEIMPACTINPERCENT. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_ICETIME_NAME"] = "Freezy";
            lang["UPGRADE_ICETIME_DESC"] = "Nur für ROBOTS_ICE_NAME. Gegner bleiben länger gefroren um UPGRADEIMPACTINPERCENT. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_OILTIME_NAME"] = "Dead Oil";
            lang["UPGRADE_OILTIME_DESC"] = "Nur für ROBOTS_OIL_NAME. Gegner laufen länger mit geringerer Geschwindigkeit um UPGRADEIMPACTINPERCENT. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_RECYCLERQUALITY_NAME"] = "Burnup";
            // The English text of this key uses DEFAULTIMPACT and UPGRADEIMPACT; this one uses
            // UPGRADEIMPACTINPERCENT. Which leftover tokens a key holds therefore depends on the
            // language.
            lang["UPGRADE_RECYCLERQUALITY_DESC"] = "Nur für ROBOTS_RECYCLER_NAME. Verbessert Ertrag um UPGRADEIMPACTINPERCENT pro Fass. Kosten für Roboter steigen um ROBOTCOSTREL.";
            lang["UPGRADE_SPYMORECREDITS_NAME"] = "Capitalist";
            lang["UPGRADE_SPYMORECREDITS_DESC"] = "Nur für ROBOTS_SPY_NAME. Stiehlt UPGRADEIMPACTINPERCENT mehr Credits aus gegnerischer Basis. Kosten für Roboter steigen um ROBOTCOSTREL.";

            // German arena messages under the same keys as the English ones.
            lang["BOB_ARENA_SPECIAL_REACHED"] = "Spezialaktion freigeschaltet!";

            lang["BOB_ARENA_1_SCORE_20000_1"] = "Spezialaktion freigeschaltet! Siehst du das komische Ding vor der Brücke? Es ist jetzt aktiv.";
            lang["BOB_ARENA_1_SCORE_20000_2"] = "Klicke auf das Ding um eine Elektroschockwelle anzufordern. Sie zerstört alle Roboter auf der Brücke. Auch deine Eigenen.";

            lang["BOB_ARENA_2_SCORE_20000_1"] = "Spezialaktion freigeschaltet. Siehst du die Kristalle vor der Brücke? Sie sind jetzt aktiv.";
            lang["BOB_ARENA_2_SCORE_20000_2"] = "Klicke auf die Kristalle um sie wachsen zu lassen. Sie zerstören alle Roboter am Boden. Auch deine Eigenen.";

            lang["BOB_ARENA_3_SCORE_20000_1"] = "Spezialaktion freigeschaltet. Siehst du die Meteoriten vor der Brücke? Sie sind jetzt aktiv.";
            lang["BOB_ARENA_3_SCORE_20000_2"] = "Klicke auf sie um einen Meteoritenhagel anzufordern. Sie zerstören ALLE Roboter auf der Plattform. Auch deine Eigenen.";

            lang["BOB_TUTORIAL_1_DIALUP"] = "Verbinden...";

            // German dialogue reuses the English keys and § marks, though the number and position
            // of § differ from line to line between the two languages.
            lang["BOB_TUTORIAL_1_11"] = "21. Jahrhundert und die geben mir ein analoges Modem. §§Was für eine Regierung...";
            lang["BOB_TUTORIAL_1_12"] = "Herrlich... §§endlich erscheint ein Bild... §§§Was zum Geier?!";
            lang["BOB_TUTORIAL_1_13"] = "Habe ich Gurken auf den Augen? §§Du beförderst gerade deinen Recycler ins Jenseits...";
            lang["BOB_TUTORIAL_1_14"] = "Ihr hinterhältigen Blechbüchsen. §In Überzahl kann sogar der größte Dummkopf gewinnen.";
            lang["BOB_TUTORIAL_1_15"] = "OK Bob... §keine Panik. §Das sind alles nur mechanische Dinger. §§BLECHBÜCHSEN!";
            lang["BOB_TUTORIAL_1_16"] = "Entschuldigung! §Darf ich mich vorstellen. §§Ich bin Bob.";
            lang["BOB_TUTORIAL_1_17"] = "Ich werde dir beratend zur Seite stehen.";
            lang["BOB_TUTORIAL_1_18"] = "Aber jetzt... §§Pass auf! Es geht weiter...";

            lang["BOB_TUTORIAL_1_20"] = "Wie hat dich mein Boss gefunden? §Über den Preis? §§Bist du ein Mann der Prinzipien?";
            lang["BOB_TUTORIAL_1_21"] = "Für die Regierung zu arbeiten ist sehr stressig. §Bezahlung nur im Erfolgsfall. Nicht vergessen!";
            lang["BOB_TUTORIAL_1_22"] = "So, ich denke du kommst mit dem Rest klar. §Ich mache erstmal Mittag...";

            lang["BOB_TUTORIAL_1_30"] = "Schon fertig? §Das war aber eine kurze Pause. §Naja. Egal. §Mach weiter. Wir zählen auf dich.";

            lang["BOB_LEVEL_1_10"] = "Gratuliere! Du hast das Tutorial geschafft. §Es wird Zeit denen in den Hintern zu treten. Schicke 10 Roboter durch ihr Portal.";
            // ROBOTS_PISTOL_NAME in this German line also becomes "Pistol", because the German
            // name entry has the same text.
            lang["BOB_LEVEL_1_11"] = "Aber vorher schalte ich alle Roboter frei, die wir von der gegnerischen Basis stehlen konnten. Der erste ist ROBOTS_PISTOL_NAME:";
            lang["BOB_LEVEL_1_12"] = "Ja, genau. §Das ist die Blechbüchse die deinen ROBOTS_RECYCLER_NAME zerstört hat. §Wir brauchen eine Menge Credits um ihn zu produzieren.";
            lang["BOB_LEVEL_1_13"] = "Aber der nächste ist neu. §Dein Vorgänger konnte ihn stehlen. §Wir nennen ihn ROBOTS_SHOTGUN_NAME. §Greift bis zu 3 Gegner gleichzeitig an.";
            lang["BOB_LEVEL_1_14"] = "Und, zu guter Letzt. ROBOTS_RECYCLER_NAME hat ein neues Upgrade namens UPGRADE_RECYCLERQUALITY_NAME. §Dieses Upgrade wirkt nur auf ihn.";
            lang["BOB_LEVEL_1_15"] = "Genug geredet, Bob! §Die Menschheit ist in Gefahr. §§§Oh, du bist ja noch da! §§Los, los, los!";

            lang["BOB_LEVEL_1_20"] = "Ich kann es nicht glauben... §Du hast es geschafft! §Wo ist das Bier?";
            lang["BOB_LEVEL_1_21"] = "Dank dir haben wir jetzt Pläne eines neuen Roboters namens ROBOTS_ICE_NAME aus der Basis gestohlen. §Mach weiter so!";

            lang["BOB_LEVEL_2_00"] = "Ahhh, §herrlich. ROBOTS_ICE_NAME kann ja Gegner einfrieren. §Wenn du jemanden für eine kurze Zeit stoppen willst, ist er der Richtige dafür.";
            lang["BOB_LEVEL_2_01"] = "Schaue ihn dir an. §Er ist so schön... §§Ich meine §kalt. §§§Wie dem auch sei. Er hat noch ein Upgrade namens UPGRADE_ICETIME_NAME.";
            lang["BOB_LEVEL_2_02"] = "Mit UPGRADE_ICETIME_NAME bleiben Gegner sogar noch länger gefroren. Nachfolgende Roboter werden dadurch gezwungen länger zu stoppen.";
            lang["BOB_LEVEL_2_03"] = "Warte... §§Empfange... §§§Oh nein! §Das ist nicht gut. §Die schicken einen neuen unbekannten Roboter.";

            lang["BOB_LEVEL_2_10"] = "Oh mein Gott. §Du bringst einen ins Schwitzen. §Jemand soll den Notarzt rufen... §Das ist... §Meine Nerven...";
            lang["BOB_LEVEL_2_11"] = "Keine Panik, Bob. §Du bist in Sicherheit. §§Ehmm, §§§gut gemacht! §§Ich bin nicht hysterisch. §Es ist alles in Ordnung...";

            lang["BOB_LEVEL_3_00"] = "Ich habe 2 Nachrichten. §1.Ich brauche neue Windeln. §2.Wir haben einen neuen Roboter ROBOTS_LASER_NAME.";
            lang["BOB_LEVEL_3_01"] = "Er kann aus längerer Entfernung kräftigere Schüsse abgeben als die anderen. Kombiniere ihn mit ROBOTS_ICE_NAME.";
            lang["BOB_LEVEL_3_02"] = "Oh, oh... §Die schicken einen neuen Roboter. §§Schon wieder! §Wer ist dafür verantwortlich?! §§Ich muss es rausfinden.";
            lang["BOB_LEVEL_3_03"] = "Versuche in der Zwischenzeit 10 Roboter durchzu- schleusen. §Wie wir herausfanden, ist das ihre Schmerzgrenze.";
            lang["BOB_LEVEL_3_04"] = "Wenn man sie erreicht, schicken sie vorerst keine neuen Roboter. §Und ich kann besser schlafen. §Los, los!";

            lang["BOB_LEVEL_3_10"] = "Verflixt und zugenäht!! §§Seit wann können Roboter fliegen? Unglaublich!";
            lang["BOB_LEVEL_3_11"] = "Was passiert hier? §§Jemand blockiert die Verbindung... §§Ich komme gleich zurück... §§zu dir.";

            lang["BOB_LEVEL_4_00"] = "Umgeben von Inkompetenz... §unfähig eine einfach Verbindung aufzubauen... §§Weg da ihr Akademiker. §Lasst mich ran.";
            lang["BOB_LEVEL_4_01"] = "Verbunden! §Ich habe dich kurz verloren. §Vielleicht durch einen Vogelschwarm. §Oder durch diese Weicheier hier.";
            lang["BOB_LEVEL_4_02"] = "Was zum Teufel?";
            lang["BOB_LEVEL_4_03"] = "Bitte keine Vorstellungen, meine Nerven liegen jetzt schon blank.";
            lang["BOB_LEVEL_4_04"] = "Er ist schuld! §§Ich meine §Es ist deine Schuld, NUT!";
            lang["BOB_LEVEL_4_05"] = "Oh, man, §Nut bereitet einen Kampf vor. §Hier ein kurzer Überblick über deinen neuen Roboter ROBOTS_FLY_NAME.";
            lang["BOB_LEVEL_4_06"] = "Um einen Roboter zu transportieren, lasse zuerst ROBOTS_FLY_NAME raus und danach den zu fliegenden Roboter deiner Wahl.";
            lang["BOB_LEVEL_4_07"] = "ROBOTS_FLY_NAME hat auch ein Upgrade UPGRADE_FLYTRANSPORT_NAME, welches die Transportzeit verkürzt. §Pass auf. Es geht los!";

            lang["BOB_LEVEL_4_10"] = "Du hast gewonnen! §Ich kann es nicht fassen. §Du hast die Invasion gestoppt. Wo ist das Bier?";
            lang["BOB_LEVEL_4_11"] = "Hier sind wir fertig. §§Aber es gibt noch eine andere Plattform. §Wir treffen uns dort.";

            lang["NUT_LEVEL_4_00"] = "Wer nennt mich ein Weichei?";
            lang["NUT_LEVEL_4_01"] = "Teufel? §Nein. §§Darf ich mich vorstellen";
            lang["NUT_LEVEL_4_02"] = "Ich heisse Nut. §Ich bin der Anführer. §§Meine Untertanen berichten von Problemen. §Wer ist dafür verantwortlich?";
            lang["NUT_LEVEL_4_03"] = "Du wagst es mich dafür verantwortlich zu machen? §Dafür wirst du büssen!";

            lang["NUT_LEVEL_4_10"] = "Du hast mehr Glück als Verstand. §Das nächste mal werde ich es selbst in die Hand nehmen...";

            lang["BOB_LEVEL_5_00"] = "Wow! §Schaue dir die Kristalle an. §Herrlich. §Aber auch von hier kommen die Roboter auf die Erde. Wir müssen sie stoppen!";
            lang["BOB_LEVEL_5_01"] = "Dir steht ein neuer Roboter ROBOTS_EMP_NAME zur Verfügung. §Getroffene Roboter bleiben am Boden liegen und werden getrampelt.";
            lang["BOB_LEVEL_5_02"] = "ROBOTS_EMP_NAME hat auch ein Upgrade UPGRADE_KOTIME_NAME. Damit bleiben Roboter sogar noch länger am Boden liegen.";

            lang["BOB_LEVEL_5_03"] = "Zur Hölle? §Er hat mich verflucht ...";
            lang["BOB_LEVEL_5_04"] = "Mich?";
            lang["BOB_LEVEL_5_05"] = "Wen?";
            lang["BOB_LEVEL_5_06"] = "Nut?";
            lang["BOB_LEVEL_5_10"] = "Noob! §Er hat mich Noob genannt...";
            lang["BOB_LEVEL_5_11"] = "Du bist ein Noob, Nut! §§§Er ist weg ... §§Aber du hast es geschafft. §Gute Arbeit!";

            lang["NUT_LEVEL_5_00"] = "Aaaahhhh. §§Guten Morgen allerseits! §§§Ich meine, §verflucht seid ihr und zur Hölle mit euch, Menschen! §Ihr werdet verlieren.";
            lang["NUT_LEVEL_5_01"] = "Ich verfluche ihn.";
            lang["NUT_LEVEL_5_02"] = "Ihn.";
            lang["NUT_LEVEL_5_03"] = "Was?";
            lang["NUT_LEVEL_5_04"] = "Ich kriege Kopfschmerzen ...";
            lang["NUT_LEVEL_5_10"] = "Das kann doch nicht wahr sein! §Mein neuer Roboter wird euch fertigmachen. §Du Noob!";
            lang["NUT_LEVEL_5_11"] = "Oh, nein! §Ich bin weg!";

            lang["BOB_LEVEL_6_00"] = "Mich? §§§ER kämpft gegen dich, nicht ich. §§Ich helfe nur aus.";
            lang["BOB_LEVEL_6_01"] = "Weichei?! §§Ok, komm wieder runter, Bob! §§§§§Hey Kumpel. §§Ruf schon mal die Feuerwehr. Du hast einen neuen feuerspeienden Roboter ROBOTS_FLAME_NAME.";
            lang["BOB_LEVEL_6_02"] = "Sobald ein Gegner Feuer fängt, §verliert er für eine kurze Zeit kontinuierlich Gesundheit.";
            lang["BOB_LEVEL_6_03"] = "Los geht es. §Zeig ihm, dass wir keine Weicheier sind.";

            lang["BOB_LEVEL_6_10"] = "Hey Weichei! §§§§Nut? §§§§Komm raus und nimm es wie ein Mann. §§§War da nicht etwas? §§§§Weichei?!";
            lang["BOB_LEVEL_6_11"] = "Der kommt nicht mehr. §§Was für ein Weichei, ne?! §§Du hast es ihm voll gezeigt! §Gute Arbeit!";

            lang["NUT_LEVEL_6_00"] = "Miserable Erdlinge. §§Darf ich ihnen ROBOTS_OIL_NAME vorstellen? §§Wer das ist?";
            lang["NUT_LEVEL_6_01"] = "ROBOTS_OIL_NAME wird meine Geheimwaffe sein gegen §dich, §§Bob!";
            lang["NUT_LEVEL_6_02"] = "§Oh, ich bitte um Verzeihung. §§Dann werdet ihr beide sterben, Weicheier!";

            lang["BOB_LEVEL_7_00"] = "Mein Boss ist begeistert. §Er gibt dir eine Gehaltserhöhung von 0.1% im nächsten Jahrzehnt. §Das ist sehr beeindruckend.";
            lang["BOB_LEVEL_7_01"] = "In meinen 6 Jahren wurde ich nie befördert. §Du kannst stolz auf dich sein.";
            lang["BOB_LEVEL_7_02"] = "Aber, zurück zur Invasion. §Nut ist ein Weichei und ich habe meine Höhen und Tiefen.";
            lang["BOB_LEVEL_7_03"] = "Aber wir haben wieder einen neuen Roboter ROBOTS_OIL_NAME. §Nut nennt ihn auch so.";
            lang["BOB_LEVEL_7_04"] = "Er verlangsamt Gegner sehr effektiv. §Kombiniere ihn mit ROBOTS_FLAME_NAME und der Gegner wird schneller zerstört.";
            lang["BOB_LEVEL_7_05"] = "Er hat auch ein Upgrade UPGRADE_OILTIME_NAME. Gegner werden für längere Zeit verlangsamt.";
            lang["BOB_LEVEL_7_06"] = "Ich werde dir... §§Ich meine ER wird dir schon zeigen wer hier das Weichei ist, §du Blechbüchse.";

            lang["BOB_LEVEL_7_07"] = "Du musst immer das letzte Wort haben. §§§WEICHEI!";
            lang["BOB_LEVEL_7_08"] = "Weichei!";
            lang["BOB_LEVEL_7_09"] = "Ahhh! Komm schon, §tue ihm weh!";

            lang["BOB_LEVEL_7_10"] = "Gott sei Dank! §Du hast überlebt. §Sein neuer Roboter ist sonderbar. §Wir werden ihn genau analysieren.";
            lang["BOB_LEVEL_7_11"] = "Ich bin sehr besorgt. §Wir wissen nicht was als Nächstes kommt. §Sei auf der Hut. §Gute Arbeit! §§Wo ist das Bier?";

            lang["NUT_LEVEL_7_00"] = "Höhen und Tiefen, komm schon. §Erzählst du wieder Geschichten? §Du bist ein Wechei, nichts anderes!";
            lang["NUT_LEVEL_7_01"] = "Wir werden sehen, §Ich habe einen speziellen Roboter. §Und dieses mal erzähle ich nichts! Nein! §Ich werde es euch zeigen!";
            lang["NUT_LEVEL_7_02"] = "Weichei?";
            lang["NUT_LEVEL_7_03"] = "Du bist hier das Weichei.";
            lang["NUT_LEVEL_7_04"] = "Weichei.";
            lang["NUT_LEVEL_7_10"] = "Verflucht und zugenäht! §Wo bleibt mein ROBOTS_MINE_NAME? §Oh, die hören ja noch mit...";

            lang["BOB_LEVEL_8_00"] = "Bob an Nut! §§§§§Bob an Weichei!";
            lang["BOB_LEVEL_8_01"] = "Ziehe dich mit deinen Blechbüchsen zurück und schliesse alle Portale!";
            lang["BOB_LEVEL_8_02"] = "Nur die Ruhe ... §§nicht aufregen. §§Hey, Kumpel, §wir haben jetzt ROBOTS_CONVERTER_NAME. §Benutze ihn um Gegner zu konvertieren.";
            lang["BOB_LEVEL_8_03"] = "Sein Upgrade UPGRADE_CONVERTER_NAME verkürzt die benötigte Zeit zum Konvertieren.";
            lang["BOB_LEVEL_8_04"] = "Sei vorsichtig. §Nut ist heute nicht sehr gesprächig.";

            lang["BOB_LEVEL_8_10"] = "Herrlich, du hast es geschafft. Ich kann es nicht fassen. Du hast die Invasion auf dieser Plattform gestoppt.";
            lang["BOB_LEVEL_8_11"] = "Jetzt bleibt nur noch eine. §Ich erzähl dir mehr, sobald wir uns dort befinden. §Sehr gute Arbeit!";

            lang["NUT_LEVEL_8_00"] = "Weichei hier! §§Ich meine, Nut hier! §Was willst du von mir?!";
            lang["NUT_LEVEL_8_01"] = "Lass mich scharf nachdenken §. §§. §§§. §Weichei!";
            lang["NUT_LEVEL_8_10"] = "Dachtest du wirklich, dass du gewonnen hast? §§Nein, ich habe dich gewinnen lassen. §Ich liebe es mit euch zu spielen.";

            lang["BOB_LEVEL_9_00"] = "Was zur Hölle?";
            lang["BOB_LEVEL_9_01"] = "Im Dunkeln §bekomme ich immer Panik. §§Nut, §kannst du bitte das Licht anmachen?";
            lang["BOB_LEVEL_9_02"] = "Ok, ok. §Du bist das Weichei! §Komm schon, Kumpel, lass uns die Invasion stoppen.";
            lang["BOB_LEVEL_9_03"] = "Aber vorher zeige ich dir unseren neuen Roboter ROBOTS_MINE_NAME. §Er kann Gegner nicht angreifen, §legt aber Minen auf die gegnerische Seite.";
            lang["BOB_LEVEL_9_04"] = "So! §Schleuse 10 Roboter durch ihr Portal und ich versuche etwas mehr über diese Plattform herauszufinden. §Los, los!";
            lang["BOB_LEVEL_9_05"] = "Wie dem auch sein mag ... §los!";

            lang["BOB_LEVEL_9_10"] = "Unglaublich! §Gute Arbeit. §Wo ist das Bier?";
            lang["NUT_LEVEL_9_00"] = "Ganz richtig, Weichei! §§Willkommen in der Hölle.";
            lang["NUT_LEVEL_9_01"] = "Lass mich scharf nachdenken.";
            lang["NUT_LEVEL_9_02"] = "Liebe Untertanen. §Ihr wisst was zu tun ist ... §§§Ja, das Weichei stoppen. §Sehr aufmerksam. §Los!";
            lang["NUT_LEVEL_9_10"] = "Es wird spannend, was? §Denkt nicht, dass ihr gewonnen habt. §Ich habe euch gewinnen lassen!";

            lang["BOB_LEVEL_10_00"] = "2 Neuigkeiten: §1. Ich habe ein Nachtsichtgerät bekommen und keine Angst mehr und §2. Wir haben einen neuen Roboter ROBOTS_ENERGY_NAME.";
            lang["BOB_LEVEL_10_01"] = "ROBOTS_ENERGY_NAME unterstützt deine Roboter indem er ein Schutzschild um die eigenen Einheiten aufbaut.";
            lang["BOB_LEVEL_10_02"] = "In der Mitte deiner Roboter beschützt er die vorderen und hinteren Einheiten am effektivsten.";
            lang["BOB_LEVEL_10_03"] = "Er hat 2 Upgrades: Mit UPGRADE_ENERGYSHIELDPOWER_NAME kannst du sein Schutzschild verstärken.";
            lang["BOB_LEVEL_10_04"] = "Und mit UPGRADE_ENERGYSHIELDRADIUS_NAME vergrösserst du die Reichweite seines Schildes.";
            lang["BOB_LEVEL_10_05"] = "Benutze ihn um wichtige Einheiten zu schützen oder §wenn er dir gefällt. §Du weisst ja was ich meine.";
            lang["BOB_LEVEL_10_06"] = "Natürlich. Hast du die neueste Ausgabe nicht gelesen? Ich war ausser Rand und Band. §Ich meine. §§§Lass mich in Ruhe!";
            lang["BOB_LEVEL_10_07"] = "Er hat überhaupt keine Ahnung! §Wo habe ich nur meinen magischen 'Sich Selber In Den Hintern Treten' Spruch. §§Oh, bist du noch hier?! §Los, los!";
            lang["BOB_LEVEL_10_10"] = "Hey, Weichei! §§Nut? §§§Sieht wohl schlecht für dich aus, was? §Was kommt als Nächstes? §§§Nut?";
            lang["BOB_LEVEL_10_11"] = "Er versteckt sich. §Was für ein Weichei! §§Gute Arbeit. §Jetzt haben wir ALLE Roboter. §Ich erzähle dir gleich mehr!";

            lang["NUT_LEVEL_10_00"] = "Bob ist ja absolut begeistert von ROBOTS_ENERGY_NAME, ne?! Magst du Fantasy?";
            lang["NUT_LEVEL_10_01"] = "Ha, ha! §Ist das nicht witzig? §§Macht Spass mit dir zu reden, Bob! Aber es wird Zeit für meine letzte Geheimwaffe.";
            lang["NUT_LEVEL_10_02"] = "Natürlich werde ich euch nichts verraten. §Ihr werdet ihn in Aktion sehen!";
            lang["NUT_LEVEL_10_03"] = "Liebe Untertanen! §Beendet die Verdindung §.§.§. §§Inkompetenz! §§Ja, §JETZT!";

            lang["BOB_LEVEL_11_00"] = "Sei vorsichtig! §Das muss ein Trick sein! §Niemand ist so verplant!";
            lang["BOB_LEVEL_11_01"] = "Lass mich dir den letzten Roboter ROBOTS_SPY_NAME vorstellen.";
            lang["BOB_LEVEL_11_02"] = "ROBOTS_SPY_NAME folgt seiner eigenen Route zur gegnerischen Basis. Dort angekommen, stiehlt er Geld und läuft anschliessend zum Portal weiter.";
            lang["BOB_LEVEL_11_03"] = "Durch sein Upgrade UPGRADE_SPYMORECREDITS_NAME kann er sogar noch mehr Geld stehlen.";
            lang["BOB_LEVEL_11_04"] = "Vergiss aber nicht, §dass Nut seine Strategie wechseln muss, da er keine neuen Robotertypen mehr hat. §Sei vorsichtig!";

            lang["BOB_LEVEL_11_10"] = "Ich glaube er ist stinksauer. §Gute Arbeit. §Bereite dich auf den letzten Kampf vor!";

            lang["NUT_LEVEL_11_00"] = "Ahhh ... §was für ein schöner Tag, §§Vögel brennen, §Leid weit und breit. §§Wunderbar ... §§§Oh, §Ich vergass!";
            lang["NUT_LEVEL_11_01"] = "Kämpfen wir immer noch? §§Zur Hölle §Ich meine §- hier her. §Ich vernichte euch, Menschen!";
            lang["NUT_LEVEL_11_02"] = "Untertanen! §Bereitet unsere Einheiten vor! §Vergesst nicht ihnen zu sagen was wir besprochen haben!";

            lang["NUT_LEVEL_11_10"] = "Das gibt es doch nicht! §Untertanen, §was habt ihr bloss erzählt?!";
            lang["NUT_LEVEL_11_11"] = "Ich sagte TÖTEN nicht FLÖTEN! §§§Was? §Ich lispel nicht! §Bereitet das Finale vor!";

            lang["BOB_LEVEL_12_00"] = "Jetzt wird es ernst! §Mach weiter, stoppe die Invasion. §Das Finale beginnt ... §JETZT!";
            lang["BOB_LEVEL_12_10"] = "Du hast es geschafft! Die Invasion der Roboter ist bezwungen. §Du hast die Welt gerettet! §Wo ist das Bier?";
            lang["BOB_LEVEL_12_11"] = "Die Menschheit ist nun in Sicherheit! Dank dir! Jetzt komm wieder zurück zur Erde, mein Boss will mit dir reden! (keine Verbindung)";

            lang["NUT_LEVEL_12_10"] = "Das glaube ich einfach nicht! §Ich nehme das persönlich! §Eines Tages komme ich wieder und ... (keine Verbindung)";

            // Demolevel
            lang["BOB_LEVEL_DEMO_00"] = "Komm wieder runter, Bob §§ komm runter. §§Sei dir da nicht so sicher §Blechbüchse! §Vielleicht wird unser Freiwilliger dich vernichten!";
            // German demo-level dialogue under the same BOB_LEVEL_DEMO_ and NUT_LEVEL_DEMO_ keys.
            lang["BOB_LEVEL_DEMO_01"] = "Ich heisse dich willkommen! §Ich bin Bob, dein Helfer. §Wir arbeiten zusammen §oder besser: du kämpfst und ich helfe moralisch.";
            lang["BOB_LEVEL_DEMO_02"] = "Hör nicht auf Nut! §Er ist ein Bösewicht und der Gefährlichste zugleich. §Mach dir keine Sorgen!";
            lang["BOB_LEVEL_DEMO_03"] = "Versuche 10 Roboter durch das gegnerische Portal zu schleusen, §dann wird hoffentlich Nut die Klappe halten. §Over und Out!";
            lang["BOB_LEVEL_DEMO_10"] = "Hey Kumpel, §gute Arbeit. §Du hast das Zeugs dazu. §§Wo ist das Bier?";

            lang["NUT_LEVEL_DEMO_00"] = "Ahhh ... §§Was für ein herrlicher Tag jemanden den Hintern zu versohlen. §§Bob? §§§Weichei?!";
            lang["NUT_LEVEL_DEMO_01"] = "Freiwilliger?! §§Wer wagt es gegen mich zu kämpfen?";
            lang["NUT_LEVEL_DEMO_02"] = "Yo! §Freiwilliger, §Ich gebe dir 5 Sekunden zu verschwinden. §Hast du mich gehört?";
            // As in the English version, the § and $ marks inside the word are stored exactly as
            // written.
            lang["NUT_LEVEL_DEMO_03"] = "Für wen hältst du dich? §Ich bin Nut, der grösste, stärkste, schönste, intel§§l§$le$§§iga$§enteste Kerl!";
        }
    }

    /// <summary>
    /// Returns source with each listed robot and upgrade token replaced by the current table's text
    /// for that key. It makes 27 ordinal, case-sensitive string.Replace calls in a fixed order: 13
    /// robot tokens, then 14 upgrade tokens. A null source throws NullReferenceException at the
    /// first Replace. Unlisted tokens such as ROBOTCOSTREL and UPGRADEIMPACTINPERCENT pass through
    /// unchanged.
    /// </summary>
    public string ReplaceAllDevNames(string source)
    {
        // Each call looks the name up through GetValue. If a name key is absent, it is logged and
        // the token is replaced with an empty string, so the token disappears from the text rather
        // than staying visible. Example: "ROBOTS_PISTOL_NAME:" becomes "Pistol:".
        source = source.Replace("ROBOTS_PISTOL_NAME", GetValue("ROBOTS_PISTOL_NAME"));
        source = source.Replace("ROBOTS_SHOTGUN_NAME", GetValue("ROBOTS_SHOTGUN_NAME"));
        source = source.Replace("ROBOTS_EMP_NAME", GetValue("ROBOTS_EMP_NAME"));
        source = source.Replace("ROBOTS_FLAME_NAME", GetValue("ROBOTS_FLAME_NAME"));
        source = source.Replace("ROBOTS_ICE_NAME", GetValue("ROBOTS_ICE_NAME"));
        source = source.Replace("ROBOTS_LASER_NAME", GetValue("ROBOTS_LASER_NAME"));
        source = source.Replace("ROBOTS_OIL_NAME", GetValue("ROBOTS_OIL_NAME"));
        // The two converter tokens differ in prefix (ROBOTS_ versus UPGRADE_), and no listed token
        // occurs inside another. The order of these calls would matter only if a name value itself
        // contained a token, which no name written in InitLanguages does.
        source = source.Replace("ROBOTS_CONVERTER_NAME", GetValue("ROBOTS_CONVERTER_NAME"));
        source = source.Replace("ROBOTS_MINE_NAME", GetValue("ROBOTS_MINE_NAME"));
        source = source.Replace("ROBOTS_RECYCLER_NAME", GetValue("ROBOTS_RECYCLER_NAME"));
        source = source.Replace("ROBOTS_ENERGY_NAME", GetValue("ROBOTS_ENERGY_NAME"));
        source = source.Replace("ROBOTS_FLY_NAME", GetValue("ROBOTS_FLY_NAME"));
        // This replaces "ROBOTS_SPY_NAME" with "CowBot" in both languages, since both branches
        // give that key the same value.
        source = source.Replace("ROBOTS_SPY_NAME", GetValue("ROBOTS_SPY_NAME"));

        // The upgrade tokens run after the robot tokens, so these calls also scan any text the
        // robot names inserted.
        source = source.Replace("UPGRADE_SPEED_NAME", GetValue("UPGRADE_SPEED_NAME"));
        source = source.Replace("UPGRADE_ATTACKRATE_NAME", GetValue("UPGRADE_ATTACKRATE_NAME"));
        source = source.Replace("UPGRADE_DAMAGE_NAME", GetValue("UPGRADE_DAMAGE_NAME"));
        source = source.Replace("UPGRADE_DISTANCE_NAME", GetValue("UPGRADE_DISTANCE_NAME"));
        source = source.Replace("UPGRADE_HEALTH_NAME", GetValue("UPGRADE_HEALTH_NAME"));
        source = source.Replace("UPGRADE_KOTIME_NAME", GetValue("UPGRADE_KOTIME_NAME"));
        source = source.Replace("UPGRADE_CONVERTER_NAME", GetValue("UPGRADE_CONVERTER_NAME"));
        source = source.Replace("UPGRADE_ENERGYSHIELDPOWER_NAME", GetValue("UPGRADE_ENERGYSHIELDPOWER_NAME"));
        source = source.Replace("UPGRADE_ENERGYSHIELDRADIUS_NAME", GetValue("UPGRADE_ENERGYSHIELDRADIUS_NAME"));
        source = source.Replace("UPGRADE_FLYTRANSPORT_NAME", GetValue("UPGRADE_FLYTRANSPORT_NAME"));
        source = source.Replace("UPGRADE_ICETIME_NAME", GetValue("UPGRADE_ICETIME_NAME"));
        source = source.Replace("UPGRADE_OILTIME_NAME", GetValue("UPGRADE_OILTIME_NAME"));
        // UPGRADE_RECYCLERQUALITY_NAME becomes "Burnup" in both languages. The DEFAULTIMPACT and
        // UPGRADEIMPACT tokens beside it in the English description are not on this list.
        source = source.Replace("UPGRADE_RECYCLERQUALITY_NAME", GetValue("UPGRADE_RECYCLERQUALITY_NAME"));
        source = source.Replace("UPGRADE_SPYMORECREDITS_NAME", GetValue("UPGRADE_SPYMORECREDITS_NAME"));

        // .NET strings are immutable, so this is a new string, and the strings already stored in
        // lang are unchanged. OnChangingUserData therefore writes the returned text back into the
        // table.
        return source;
    }
}

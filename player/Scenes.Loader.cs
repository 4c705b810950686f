// Scene "loader": the game's singletons and the OnGUI menu (loaded additively by the logo scene).
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Clip names in SoundController order: name i becomes s.clips[i], so inserting or
        /// reordering names changes which clip sits at each index, including the one index that
        /// gets 120.
        /// </summary>
        static readonly string[] soundNames =
        {
            "BaseOpenDoorNEW", "Beat synth rhythmic dirty techno 01_SFXBible_ss00384", "BtnOnDown", "BtnOnOut", "BtnOnOver",
            "DialUpModem", "EMPShootShot", "FlameAttack", "GovernmentPopup", "MeteorExplose", "OilAttack", "RobotExplosion",
            "Special_Arena_1", "sound61", "CrystalOut", "CrystalOut1", "IceRobotShootEdited", "Laser_Shoot", "MeteorBacksound",
            "MinezookaAttack", "Pistol_Shoot", "Recycler_Shoot", "Shotgun_Shoot", "Teleport", "TubeTeleport",
        };

        /// <summary>
        /// Each singleton gets its own named object from Go, and each Add attaches one component
        /// whose optional lambda fills its fields. The prefabs those components hold are built
        /// inside the lambdas by the helpers below and in Scenes.Network.cs.
        /// </summary>
        static void Loader()
        {
            Add<CommonGlobalData>(Go("CommonGlobalData"), c => c.version = "1.1");
            Add<Locale>(Go("Locale"));
            Add<ResourceManager>(Go("ResourceManager"));
            Add<SoundController>(Go("SoundController"), s =>
            {
                s.clips = new AudioClip[soundNames.Length];
                // Only index 1, the second name, passes 120 as Sound's second argument, and every
                // other clip passes 1. With 25 names the loop fills indices 0 to 24.
                for (int i = 0; i < soundNames.Length; i++) s.clips[i] = Sound(soundNames[i], i == 1 ? 120f : 1f);
                // An empty array, not null, so a loop over musicClips runs zero times.
                s.musicClips = new AudioClip[0];
            });
            Add<AudioController>(Go("AudioController"));
            Add<MusicBox>(Go("MusicBox"));
            Add<CursorController>(Go("CursorController"), c =>
            {
                // Both cursor prefabs are built here: one pairs a GUITexture with
                // CustomCursorWin32, the other carries only CustomCursorOnGUI, and each sets
                // cursor and cursorOver the same way.
                c.guiTextureP = Prefab("CursorGUITexture", g => { Add<GUITexture>(g); Add<CustomCursorWin32>(g, w => { w.cursor = Tex(""); w.cursorOver = Tex(""); }); });
                c.onGUIP = Prefab("CursorOnGUI", g => Add<CustomCursorOnGUI>(g, w => { w.cursor = Tex(""); w.cursorOver = Tex(""); }));
            });

            GameObject gameLogic = Go("GameLogic");
            // GameLogic, and NetworkGame below, each share their object with a NetworkView, the
            // component of Unity's legacy networking.
            Add<NetworkView>(gameLogic);
            Add<GameLogic>(gameLogic, l => l.prefabLoadingScreen = LoadingScreenPrefab());

            GameObject networkGame = Go("NetworkGame");
            Add<NetworkView>(networkGame);
            Add<NetworkGame>(networkGame, n =>
            {
                // Both prefabs come from helpers: the chat from ChatPrefab below, the informer
                // from Scenes.Network.cs.
                n.networkChat = ChatPrefab();
                n.networkInformer = NetworkInformerPrefab();
            });

            Add<CommonInput>(Go("CommonInput"));
            // A Start value beginning with "web" gets the web statistics component. Any other
            // value gets the other one, plus the __Steamworks object with clearAchievements off.
            // Both branches name the object UserStatistics, so exactly one exists either way.
            if (Start.StartsWith("web")) Add<UserStatistics_Muse>(Go("UserStatistics"));
            else
            {
                Add<UserStatistics_Steam>(Go("UserStatistics"));
                Add<SteamworksIntegration>(Go("__Steamworks"), s => s.clearAchievements = false);
            }

            GameObject gui = Go("__GUIController");
            Picture(gui, "MainMenuBackground");
            Add<GUIController>(gui, c =>
            {
                c.skin = new GUISkin();
                c.MainMenuP = Prefab("MainMenu", g => Add<GUIMainMenu>(g));
                c.SingleP = Prefab("Singleplayer", g => Add<GUISingleplayer>(g, s =>
                {
                    // There are thirteen level entries and nine bonus arena entries. The demo list
                    // keeps only Tutorial and Level 1, and the bonus demo list is empty. Each
                    // entry is a text-only GUIContent, so Thumbs("Tutorial", "Level 1") yields two
                    // contents with no image.
                    s.thumbs = Thumbs("Tutorial", "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "Level 6", "Level 7",
                        "Level 8", "Level 9", "Level 10", "Level 11", "Level 12");
                    s.thumbsBonus = Thumbs("Arena 1 Trap", "Arena 1 Double", "Arena 1 Double Trap", "Arena 2 Trap", "Arena 2 Double",
                        "Arena 2 Double Trap", "Arena 3 Trap", "Arena 3 Double", "Arena 3 Double Trap");
                    s.thumbsDemo = Thumbs("Tutorial", "Level 1");
                    s.thumbsBonusDemo = Thumbs();
                }));
                c.MultiP = Prefab("Multiplayer", g => Add<GUIMultiplayer>(g));
                c.HighscoresP = Prefab("Highscores", g => Add<GUIHighscores>(g));
                c.CreateMultiplayerGameP = Prefab("CreateMultiplayerGame", g => { Add<NetworkView>(g); Add<GUICreateMultiplayerGame>(g); });
                c.OptionsP = Prefab("Options", g => Add<GUIOptions>(g, o => o.bgPicture = Tex("OptionsBackground")));
                c.CreditsP = Prefab("Credits", g => Add<GUICredits>(g, o => { o.pic4sdkLogo = Tex("CreditsLogo1"); o.picSelraniaGamesLogo = Tex("CreditsLogo2"); }));
                c.QuitP = Prefab("Quit", g => Add<GUIQuit>(g));
                c.InGameP = Prefab("InGame", g => Add<GUIInGame>(g));
                c.GameOverP = Prefab("GameOver", g => Add<GUIGameOver>(g));
                c.MessengerP = Prefab("Messenger", g => Add<GUIMessenger>(g));
            });
        }

        /// <summary>
        /// One GUIContent per string, with only its text set. With no arguments, params passes an
        /// empty array, so the result has length 0, not null.
        /// </summary>
        static GUIContent[] Thumbs(params string[] texts)
        {
            GUIContent[] thumbs = new GUIContent[texts.Length];
            for (int i = 0; i < texts.Length; i++) thumbs[i] = new GUIContent { text = texts[i] };
            return thumbs;
        }

        static Transform LoadingScreenPrefab()
        {
            return Prefab("LoadingScreen", g => { Text(g, "LOADING"); Add<LoadingScreen>(g); Add<MainMenuFadeEffect>(g); });
        }

        static Transform ChatPrefab()
        {
            return Prefab("InGameChat", root =>
            {
                // Chat gets five children. Content and Status/Text get empty text, and Status/Text
                // also gets a MainMenuTextfield. AbortBtn is a GUITexture button, while Titles and
                // AdditionalBackground are bare objects.
                GameObject chat = Go("Chat", root);
                Add<InGameChat>(chat);
                Text(Go("Content", chat), "");
                Go("Titles", chat);
                GameObject abort = Go("AbortBtn", chat);
                Add<GUITexture>(abort);
                Add<MainMenuButton>(abort);
                GameObject status = Go("Status", chat);
                GameObject text = Go("Text", status);
                Text(text, "");
                Add<MainMenuTextfield>(text);
                Go("AdditionalBackground", chat);
            });
        }
    }
}

// Scene "web": the web build's first scene. The Muse sign-in (MuseConfig, the login window, LocalMuseUser) and the
// launcher (PodLoader: achievements, stats, leaderboard, news, buy, play). Play shows the logo (LogoLogicWeb), which
// loads "loader" with the web build's statistics (UserStatistics_Muse).
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        // The start the player was given ("", "video", "web", "web-serial"); the loader builds by it.
        public static string Start = "";

        static void Web()
        {
            Add<Camera>(Go("Camera"));
            Add<ResourceManager>(Go("ResourceManager"));
            Add<MuseConfig>(Go("MuseConfig"));
            Add<MuseLoginWindow>(Go("MuseLoginWindow"), w =>
            {
                w.assignSkin = new GUISkin();
                w.standaloneDemoEnabled = true;
                w.serialRegistrationEnabled = Start == "web-serial";
            });
            Add<LocalMuseUser>(Go("LocalMuseUser"), u => u.guestImage = Tex("guestPicture"));

            GameObject launcher = Go("PodLoader");
            Add<PodLoader>(launcher, p => { p.forsdklogo = LogoWebPrefab(); p.assetsToDownload.Add("shared.bundle"); });
            foreach (string name in new[] { "Directional light", "FadeOut", "MainPicture", "ContentBG", "UserData" }) Go(name, launcher);
            GameObject side = Go("SideBG", launcher);
            LauncherButton(Go("BuyNow", side), "OnBuyBtnDown");
            LauncherButton(Go("Play", side), "OnPlayBtnDown");
            Go("News", side);
            GameObject download = Go("Download", side);
            Text(Go("Text", download), "");
            Add<GUITexture>(Go("Status", download));
            GameObject achievements = Go("Achievements", launcher);
            for (int i = 13; i < 20; i++) Text(Go("Constrain", Go("Achi_" + i, achievements)), "");
            GameObject pro = Go("Achi_20", achievements);
            Add<GUITexture>(pro);
            Text(pro, "");
            GameObject stats = Go("Stats", launcher);
            for (int i = 0; i < 7; i++) Text(Go("Constrain", Go("Stat_" + i, stats)), "");
            GameObject leaders = Go("Leaderboard", launcher);
            for (int i = 1; i <= 11; i++)
            {
                GameObject leader = Go("Leader_" + i, leaders);
                Text(Go("Constrain_1", leader), "");
                Text(Go("Constrain_2", leader), "");
            }
        }

        static void LauncherButton(GameObject go, string message)
        {
            Picture(go, go.name);
            Add<MainMenuButton>(go);
            Add<MessengerOnDown>(go, m => m.msgToSend = message);
        }

        // The logo PodLoader shows on Play: its own camera until it turns "/Camera" back on.
        static Transform LogoWebPrefab()
        {
            return Prefab("ForSdkLogo", g =>
            {
                g.tag = "MainCamera";
                Add<Camera>(g);
                Add<MotionBlur>(g);
                AudioSource sound = Add<AudioSource>(g, a => a.clip = Sound("Logo", 3f));
                Animation animation = Add<Animation>(g);
                animation.clip = Clip(animation, "LogoAnim", 3f);
                Add<LogoLogicWeb>(g, l => l.sound = sound);
            });
        }
    }
}

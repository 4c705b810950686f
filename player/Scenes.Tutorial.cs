// The tutorial level ("Tutorial"): the level builder's bases, AI and cameras, with Tutorial as LevelSettings and
// GovernmentTutorial. Its inspector values follow the steps and Bob's lines: the one robot type is the recycler, the
// start money pays for one (5 credits, so equipping the first blank robot leaves the 0 that popup 4 waits for), and
// the upgrades are the recycler's (after popup 8 the player has 300 credits; one upgrade of 300 or two of 150 leave
// the 0 that popup 9 waits for).
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        // Lines of text per popup (TUTORIAL_0<n>_TEXT_00 ...).
        static readonly int[] tutorialTexts = { 2, 4, 3, 2, 3, 4, 3, 4, 7, 2 };

        static void TutorialLevel(Tutorial tutorial, LevelPrefabs prefabs)
        {
            tutorial.startMoney = 5;
            tutorial.allowedRobotIDs = new[] { 9 };
            tutorial.allowedUpgradeIDs = new[] { 0, 3, 4, 12 };
            tutorial.tutorials = new Transform[10];
            for (int i = 0; i < 10; i++) tutorial.tutorials[i] = TutorialPopup(i);
            tutorial.arrowInst = prefabs.Arrow();
            Add<GovernmentTutorial>(Go("Government"), g => g.popup = prefabs.Popup(false));
        }

        // One step's popup: its title and text lines (locale keys) and the OK button that sends OnOK<n>BtnDown.
        static Transform TutorialPopup(int n)
        {
            return Prefab("Tutorial" + n, g =>
            {
                for (int line = -1; line < tutorialTexts[n]; line++)
                    Add<MainMenuText>(Text(Go("Text", g), "TUTORIAL_0" + n + (line < 0 ? "_TITLE" : "_TEXT_0" + line)).gameObject);
                GameObject ok = Go("OKBtn", g);
                Picture(ok, "OKBtn");
                Add<MainMenuButton>(ok);
                Add<MessengerOnDown>(ok, m => m.msgToSend = "OnOK" + n + "BtnDown");
                Add<MainMenuFadeEffect>(g);
            });
        }
    }
}

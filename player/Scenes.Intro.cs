// Scene "intro": the logo, then "press any key" (the desktop start).
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        static void Intro()
        {
            GameObject camera = Go("Main Camera");
            camera.tag = "MainCamera";
            Add<Camera>(camera);
            Add<MotionBlur>(camera);

            // The camera that shows the logo, until LogoLogic turns "Main Camera" back on.
            GameObject logo = Go("Logo");
            // Both cameras carry the MainCamera tag.
            logo.tag = "MainCamera";
            Add<Camera>(logo);
            Add<MotionBlur>(logo);
            // The three-second logo sound matches the three-second LogoAnim clip set below.
            AudioSource sound = Add<AudioSource>(logo, a => a.clip = Sound("Logo", 3f));
            Animation animation = Add<Animation>(logo);
            animation.clip = Clip(animation, "LogoAnim", 3f);
            // The setter receives the AudioSource made above, along with a PressStart prefab that
            // is built while this scene is being built.
            Add<LogoLogic>(logo, l => { l.sound = sound; l.pressStart = PressStartPrefab(); });
        }

        static Transform PressStartPrefab()
        {
            // MainMenu is built first so that PressStart's setter can capture it. Outside this
            // method, only the PressStart prefab holds a reference to it.
            Transform mainMenu = Prefab("MainMenu", g => Add<MainMenu>(g));
            return Prefab("PressStart", g =>
            {
                Add<PressStart>(g, p => p.mainMenu = mainMenu);
                // The "Aspected" and "PressStartText" children are parented under the prefab's
                // root g.
                Picture(Go("Aspected", g), "PressStartBackground");
                Text(Go("PressStartText", g), "");
            });
        }
    }
}

// Scene "video": the intro movie (PlayVideo), then the desktop start.
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the "video" scene, which Scenes.Build runs through its builders table.
        /// </summary>
        static void Video()
        {
            GameObject camera = Go("Main Camera");
            // Unity's Camera.main finds only a camera tagged "MainCamera".
            camera.tag = "MainCamera";
            Add<Camera>(camera);
            // The movie's duration and the length passed to Sound are both 11 seconds.
            Add<PlayVideo>(Go("Video"), p => p.movie = new MovieTexture { name = "Intro", width = 1280, height = 720, duration = 11f, audioClip = Sound("IntroMovie", 11f) });
            Add<CommonGlobalData>(Go("CommonGlobalData"), c => c.version = "1.1");
        }
    }
}

/*
 * Draws the main menu as six buttons in two columns plus a version label, and sends navigation to
 * GUIController.FadeOver with the name of the target screen. Start builds the version string once
 * from CommonGlobalData. It adds a demo suffix when the game reports demo mode. OnGUI reads that
 * string on every GUI pass.
 */
using UnityEngine;

public class GUIMainMenu : MonoBehaviour
{
    private Texture2D buyNow;
    private Texture2D buyNowOver;

    /// <summary>
    /// Built in Start and extended by OnSetDemoVersion; OnGUI only reads it.
    /// </summary>
    private string strVersion = "";

    private void Start()
    {
        // The button textures are fetched only when a ResourceManager instance exists; otherwise
        // they stay null.
        if (ResourceManager.GetInstance() != null)
        {
            buyNow = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/MainMenu/BuyNow", typeof(Texture2D));
            buyNowOver = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/MainMenu/BuyNow_Over", typeof(Texture2D));
        }

        strVersion += CommonGlobalData.GetInstance().GetVersion();

        if (CommonGlobalData.GetInstance().IsGameDemoVersion())
        {
            strVersion += " Demo";
        }
    }

    /// <summary>
    /// Appends the demo suffix to the label text that OnGUI draws; each call adds one more suffix.
    /// </summary>
    public virtual void OnSetDemoVersion()
    {
        strVersion += " Demo";
    }

    private void OnGUI()
    {
        GUIController.GetInstance().OnPreGUI();

        GUIController.GetInstance().DrawCommonBackground();

        // Child rects are relative to this group. The left column therefore sits at x 190 and the
        // right column at x 1140, with rows at y 750, 850 and 950.
        Rect rect = new Rect(140f, 750f, 1400f, 350f);

        GUI.BeginGroup(rect);
        {
            Rect boundsSinglePlayer = new Rect(50, 0, 350, 100);

            // Each button starts the fade only on the frame it is clicked; the string names the
            // screen that GUIController switches to.
            if (GUIWrapper.Button(boundsSinglePlayer, Locale.GetInstance().Get("SINGLEPLAYER"), new GUIStyle("mm_btn_1")))
            {
                GUIController.GetInstance().FadeOver("Singleplayer");
            }

            Rect boundsMultiPlayer = new Rect(50, 100, 350, 100);

            if (GUIWrapper.Button(boundsMultiPlayer, Locale.GetInstance().Get("MULTIPLAYER"), new GUIStyle("mm_btn_2")))
            {
                GUIController.GetInstance().FadeOver("Multiplayer");
            }

            Rect boundsHighscores = new Rect(50, 200, 350, 100);

            if (GUIWrapper.Button(boundsHighscores, Locale.GetInstance().Get("HIGHSCORES"), new GUIStyle("mm_btn_3")))
            {
                GUIController.GetInstance().FadeOver("Highscores");
            }

            Rect boundsOptions = new Rect(1000, 0, 350, 100);

            if (GUIWrapper.Button(boundsOptions, Locale.GetInstance().Get("OPTIONS"), new GUIStyle("mm_btn_4")))
            {
                GUIController.GetInstance().FadeOver("Options");
            }

            Rect boundsCredits = new Rect(1000, 100, 350, 100);

            if (GUIWrapper.Button(boundsCredits, Locale.GetInstance().Get("CREDITS"), new GUIStyle("mm_btn_5")))
            {
                GUIController.GetInstance().FadeOver("Credits");
            }

            Rect boundsQuit = new Rect(1000, 200, 350, 100);

            if (GUIWrapper.Button(boundsQuit, Locale.GetInstance().Get("EXIT"), new GUIStyle("mm_btn_6")))
            {
                GUIController.GetInstance().FadeOver("Quit");
            }
        }
        GUI.EndGroup();

        Rect versionRect = new Rect(690, 1025, 300, 50);

        GUI.BeginGroup(versionRect);
        {
            // The x offset grows by three units per character, so a 10-character string starts 30
            // units into the 300-wide group.
            Rect labelVersionBounds = new Rect(strVersion.Length * 3, 0, 300, 25);

            GUIWrapper.Label(labelVersionBounds, strVersion, new GUIStyle("text_small"));
        }
        GUI.EndGroup();
    }
}

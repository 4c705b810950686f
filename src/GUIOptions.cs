/*
 * Runs the options screen with three tabs: game (language and nickname), graphics (fullscreen,
 * quality and resolution) and audio (sound and music volume). Start reads the current settings
 * from Screen, QualitySettings and CommonGlobalData into fields. OnGUI draws a column of tab
 * buttons and calls one tab method per frame, chosen by toolbarInt. Each control compares its new
 * value with its field and, only on a change, applies it to the engine and saves it through
 * CommonGlobalData. GUI.enabled gating lets only one drop-down be used while either list is open.
 */
using System;
using UnityEngine;

public class GUIOptions : MonoBehaviour
{
    /// <summary>
    /// Public so it can be set outside this class; drawn behind the tab buttons.
    /// </summary>
    public Texture2D bgPicture;

    private int width = 1150;
    private int height = 800;

    /// <summary>
    /// Selected tab: 0 is game, 1 is graphics and 2 is audio; any other value draws no tab content.
    /// </summary>
    private int toolbarInt = 0;
    private string username = "default";

    private bool steamAvailable = false;
    private bool museAvailable = false;

    /// <summary>
    /// currentIndex points into this array, and its length sets the height of the resolution list.
    /// </summary>
    private  Resolution[] allResolutions = null;

    private  Vector2 rscrollPosition = Vector2.zero;
    /// <summary>
    /// True while the resolution list is open; qshowEntries plays the same role for quality.
    /// </summary>
    private  bool rshowEntries = false;
    /// <summary>
    /// -1 means no match yet; Start always replaces it with a valid index.
    /// </summary>
    private  int currentIndex = -1;
    private  string resStr = "";

    private  bool fullscreen = false;

    private Vector2 qscrollPosition = Vector2.zero;
    private bool qshowEntries = false;
    /// <summary>
    /// Index 0 to 5 into q. It must stay in step with the engine level because the drop-down moves
    /// the engine by the difference between indexes.
    /// </summary>
    private int currentQualityLevel = -1;
    private String[] q;

    /// <summary>
    /// Volumes as percentages; the scrollbars keep them between 0 and 100.
    /// </summary>
    private float soundValue = 100;
    private float musicValue = 100;

    private void Start()
    {
        toolbarInt = 0;
        username = CommonGlobalData.GetInstance().GetNickname();

        steamAvailable = (GameObject.Find("/__Steamworks") != null);
        museAvailable = (GameObject.Find("/MuseConfig") != null);

        // The editor uses a fixed five-entry list instead of Screen.resolutions.
        if (Application.isEditor)
        {
            allResolutions = new Resolution[5];

            allResolutions[0].width = 640;
            allResolutions[0].height = 480;
            allResolutions[0].refreshRate = 75;

            allResolutions[1].width = 800;
            allResolutions[1].height = 600;
            allResolutions[1].refreshRate = 75;

            allResolutions[2].width = 1024;
            allResolutions[2].height = 768;
            allResolutions[2].refreshRate = 75;

            allResolutions[3].width = 1280;
            allResolutions[3].height = 1024;
            allResolutions[3].refreshRate = 75;

            allResolutions[4].width = 1680;
            allResolutions[4].height = 1050;
            allResolutions[4].refreshRate = 75;
        }
        else
        {
            allResolutions = Screen.resolutions;
        }

        // Selects the entry that matches the current width, height and refresh rate; if several
        // match, the last one wins.
        for (int i = 0; i < allResolutions.Length; i++)
        {
            Resolution option = allResolutions[i];

            if (option.width == Screen.width && option.height == Screen.height)
            {
                if (option.refreshRate == Screen.currentResolution.refreshRate)
                {
                    currentIndex = i;
                }
            }
        }

        // With no match the selection falls back to entry 0, but the label shows the actual screen
        // mode, for example 1366x768@60, rather than entry 0.
        if (currentIndex == -1)
        {
            currentIndex = 0;

            resStr = Screen.width.ToString() + "x" + Screen.height.ToString() + "@" + Screen.currentResolution.refreshRate.ToString();
        }
        else
        {
            Resolution option = allResolutions[currentIndex];

            resStr = option.width.ToString() + "x" + option.height.ToString() + "@" + option.refreshRate.ToString();
        }

        int qual = 0;

        // Maps the engine's quality enum to indexes 0 to 5 in the same order as q; a level not
        // listed here leaves qual at 0.
        switch (QualitySettings.currentLevel)
        {
            case QualityLevel.Fastest:
                qual = 0;
                break;
            case QualityLevel.Fast:
                qual = 1;
                break;
            case QualityLevel.Simple:
                qual = 2;
                break;
            case QualityLevel.Good:
                qual = 3;
                break;
            case QualityLevel.Beautiful:
                qual = 4;
                break;
            case QualityLevel.Fantastic:
                qual = 5;
                break;
        }

        currentQualityLevel = qual;

        // Order must follow the mapping above, because the drop-down index is also used as the
        // engine level offset.
        q = new String[6];
        q[0] = Locale.GetInstance().Get("QUALITYFASTEST");
        q[1] = Locale.GetInstance().Get("QUALITYFAST");
        q[2] = Locale.GetInstance().Get("QUALITYSIMPLE");
        q[3] = Locale.GetInstance().Get("QUALITYGOOD");
        q[4] = Locale.GetInstance().Get("QUALITYBEAUTIFUL");
        q[5] = Locale.GetInstance().Get("QUALITYFANTASTIC");

        fullscreen = CommonGlobalData.GetInstance().GetGameFullscreen();

        soundValue = CommonGlobalData.GetInstance().GetGameSoundVolume();
        musicValue = CommonGlobalData.GetInstance().GetGameMusicVolume();
    }

    void OnGUI()
    {
        GUIController.GetInstance().OnPreGUI();

        GUIController.GetInstance().DrawCommonBackground();

        Rect rect = new Rect((1680 - width) / 2, (1050 - height) / 2, width, height);

        GUI.Box(rect, "", new GUIStyle("bg_big"));

        Rect rect2 = new Rect((1680 - 338) / 2, (1050 - height) / 2 - 43, 338, 86);

        GUIWrapper.Button(rect2, Locale.GetInstance().Get("OPTIONS"), new GUIStyle("bg_topic"));

        // This group reaches 25 units above and below the panel so the column image can run past
        // its edges. The selected tab's label is drawn yellow.
        GUI.BeginGroup(new Rect((1680 - width) / 2, (1050 - height) / 2 - 25, width, height + 50));
        {
            Rect rect3 = new Rect(25, 0, 350, height + 50);

            GUI.DrawTexture(rect3, bgPicture);

            Rect labelGameBounds = new Rect(50, 275, 300, 80);

            if (GUIWrapper.Button(labelGameBounds, Locale.GetInstance().Get("GAME"), toolbarInt != 0 ? Color.white : Color.yellow))
            {
                toolbarInt = 0;
            }

            Rect graphicLabelBounds = new Rect(50, 375, 300, 80);

            if (GUIWrapper.Button(graphicLabelBounds, Locale.GetInstance().Get("GRAPHICS"), toolbarInt != 1 ? Color.white : Color.yellow))
            {
                toolbarInt = 1;
            }

            Rect audioLabelBounds = new Rect(50, 475, 300, 80);

            if (GUIWrapper.Button(audioLabelBounds, Locale.GetInstance().Get("AUDIO"), toolbarInt != 2 ? Color.white : Color.yellow))
            {
                toolbarInt = 2;
            }
        }
        GUI.EndGroup();

        // Tab content goes in a nested group that starts 350 units right and 100 down, to the
        // right of the column.
        GUI.BeginGroup(new Rect((1680 - width) / 2, (1050 - height) / 2, width, height));
        {
            GUI.BeginGroup(new Rect(350, 100, width, 500));
            {
                switch (toolbarInt)
                {
                    case 0: // GAME
                        {
                            GameOptions();
                            break;
                        }
                    case 1: // GRAPHICS
                        {
                            GraphicOptions();
                            break;
                        }
                    case 2: // Audio
                        {
                            AudioOptions();
                            break;
                        }
                }
            }
            GUI.EndGroup();

            // The back button strip starts 175 units above the panel bottom: 800 - 175 = 625.
            Rect backbtnBounds = new Rect(0, height - 175, width, 200);

            GUI.BeginGroup(backbtnBounds);
            {
                Rect backBounds = new Rect(width - 300, 60, 250, 80);

                if (GUIWrapper.Button(backBounds, Locale.GetInstance().Get("BACK")))
                {
                    GUIController.GetInstance().FadeOver("MainMenu");
                }
            }
            GUI.EndGroup();
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Language buttons set the language only when it differs from the current one; the nickname
    /// field saves on each edit.
    /// </summary>
    void GameOptions()
    {
        {
            Rect rect = new Rect(50, 50, 800, 100);
            GUIWrapper.Label(rect, Locale.GetInstance().Get("CHOOSELANGUAGE"), new GUIStyle("text"));
        }

        {
            Rect rect = new Rect(75, 100, 177, 142);

            if (GUIWrapper.Button(rect, "", new GUIStyle("choose_lang_english")))
            {
                if (CommonGlobalData.GetInstance().GetLanguage() != Language.English)
                {
                    CommonGlobalData.GetInstance().SetLanguage(Language.English);
                }
            }
        }

        {
            Rect rect = new Rect(250, 100, 177, 142);

            if (GUIWrapper.Button(rect, "", new GUIStyle("choose_lang_german")))
            {
                if (CommonGlobalData.GetInstance().GetLanguage() != Language.German)
                {
                    CommonGlobalData.GetInstance().SetLanguage(Language.German);
                }
            }
        }

        {
            Rect labelBounds = new Rect(50, 300, 800, 100);

            GUIWrapper.Label(labelBounds, Locale.GetInstance().Get("CHOOSENICKNAME"), new GUIStyle("text"));
        }

        {
            Rect testfieldBounds = new Rect(50, 350, 700, 80);

            // The field returns the text on every frame, so comparing it with username limits
            // SetNickname to frames where the text changed.
            string getusername = GUIWrapper.TextField(testfieldBounds, username, 25, true);

            if (getusername != username)
            {
                username = getusername;

                CommonGlobalData.GetInstance().SetNickname(username);
            }
        }
    }

    /// <summary>
    /// With either list open the checkbox is disabled. The quality control is disabled only while
    /// the resolution list is open, and the resolution control only while the quality list is open.
    /// </summary>
    void GraphicOptions()
    {
        if(rshowEntries || qshowEntries)
        {
            GUI.enabled = false;
        }

        DrawFullscreenCheckbox();

        if(rshowEntries)
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }

        DrawQualityDropDownMenu();

        if(qshowEntries)
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }

        // Drawn last so its open list, which spans y 180 to 350 in tab space, paints over the
        // quality control at y 200.
        DrawResolutionDropDownMenu();

        // Restored so GUI drawn later in OnGUI, such as the back button, is enabled again.
        GUI.enabled = true;
    }

    private void DrawResolutionDropDownMenu()
    {
        {
            Rect outerRect = new Rect(50, 50, 800, 300);
            GUI.BeginGroup(outerRect);
            {
                Rect resLabelRect = new Rect(5, 5, 800, 50);
                GUIWrapper.Label(resLabelRect, Locale.GetInstance().Get("RESOLUTION"), new GUIStyle("text"));
            }

            {
                Rect resDropDownButton = new Rect(0, 50, 700, 80);
                if (GUIWrapper.Button(resDropDownButton, resStr, new GUIStyle("btnDropDown")))
                {
                    rshowEntries = !rshowEntries;
                }
            }

            // A scroll view is begun in both branches because the EndScrollView below runs every
            // frame and needs a matching BeginScrollView.
            if (rshowEntries)
            {
                Rect scrollRect = new Rect(30, 130, 650, 170);
                // The content is 55 units per entry: five entries give a 275-tall view inside a
                // 170-tall area, so the list scrolls.
                Rect viewRect = new Rect(0, 0, 550, allResolutions.Length * 55);
                rscrollPosition = GUI.BeginScrollView(scrollRect, rscrollPosition, viewRect);
            }
            else
            {
                // This shit does not work !!!! --> http://answers.unity3d.com/questions/123407/endscrollview-causes-exceptions.html
                Rect scrollRect = new Rect(30, 130, 650, 80);
                Rect viewRect = new Rect(0, 0, 550, 80);
                rscrollPosition = GUI.BeginScrollView(scrollRect, rscrollPosition, viewRect);
            }

            if(rshowEntries)
            {
                for (int i = 0; i < allResolutions.Length; i++)
                {
                    string option = allResolutions[i].width.ToString() + "x" + allResolutions[i].height.ToString() + "@" + allResolutions[i].refreshRate.ToString();

                    // Rows are 50 units apart but 55 high, so neighbouring buttons overlap by 5.
                    Rect opt = new Rect(0, i * 50, 600, 55);
                    if (GUIWrapper.Button(opt, option, new GUIStyle("btnDropDown")))
                    {
                        currentIndex = i;
                        resStr = option;

                        rshowEntries = false;

                        // Saves the chosen mode, then applies it with the current fullscreen flag
                        // before notifying objects.
                        CommonGlobalData.GetInstance().SetGameResolution(allResolutions[i]);

                        Screen.SetResolution(allResolutions[i].width, allResolutions[i].height, fullscreen, allResolutions[i].refreshRate);

                        // Every active GameObject receives OnChangedScreenResolution;
                        // DontRequireReceiver means objects without that method raise no error.
                        UnityEngine.Object[] gos = FindObjectsOfType(typeof(GameObject));

                        for (int idx = 0, n = gos.Length; idx < n; ++idx)
                        {
                            GameObject go = (GameObject)gos[idx];
                            go.SendMessage("OnChangedScreenResolution", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
            GUI.EndScrollView();
        }

        GUI.EndGroup();
    }

    private void DrawQualityDropDownMenu()
    {
        {
            Rect outerRect = new Rect(50, 200, 800, 300);
            GUI.BeginGroup(outerRect);

            {
                Rect qualLabelRect = new Rect(5, 5, 800, 50);
                GUIWrapper.Label(qualLabelRect, Locale.GetInstance().Get("QUALITY"), new GUIStyle("text"));
            }

            {
                Rect qualDropDownButton = new Rect(0, 50, 700, 80);
                // The button label indexes q with currentQualityLevel, which Start sets in the
                // range 0 to 5.
                if (GUIWrapper.Button(qualDropDownButton, q[currentQualityLevel], new GUIStyle("btnDropDown")))
                {
                    qshowEntries = !qshowEntries;
                }
            }

            if (qshowEntries)
            {
                Rect scrollRect = new Rect(30, 130, 650, 170);
                Rect viewRect = new Rect(0, 0, 550, q.Length * 55);
                qscrollPosition = GUI.BeginScrollView(scrollRect, qscrollPosition, viewRect);
            }
            else
            {
                // This shit does not work !!!! --> http://answers.unity3d.com/questions/123407/endscrollview-causes-exceptions.html
                Rect scrollRect = new Rect(30, 130, 650, 80);
                Rect viewRect = new Rect(0, 0, 550, 80);
                qscrollPosition = GUI.BeginScrollView(scrollRect, qscrollPosition, viewRect);
            }

            if (qshowEntries)
            {
                for (int i = 0; i < q.Length; i++)
                {
                    String option = q[i];

                    Rect opt = new Rect(0, i * 50, 600, 55);
                    if (GUIWrapper.Button(opt, option, new GUIStyle("btnDropDown")))
                    {
                        // The engine level moves one step per call until it matches the chosen
                        // index. Going from 1 to 4 runs IncreaseLevel three times, and picking the
                        // current entry makes no calls.
                        while (currentQualityLevel < i)
                        {
                            currentQualityLevel++;
                            QualitySettings.IncreaseLevel();
                        }
                        while (currentQualityLevel > i)
                        {
                            currentQualityLevel--;
                            QualitySettings.DecreaseLevel();
                        }

                        qshowEntries = false;

                        // Saves the engine's resulting level rather than the index.
                        CommonGlobalData.GetInstance().SetGameQuality(QualitySettings.currentLevel);
                    }
                }
            }
            GUI.EndScrollView();
        }

        GUI.EndGroup();
    }

    /// <summary>
    /// The checkbox value is applied to Screen.fullScreen and saved only on the frame its state
    /// flips.
    /// </summary>
    private void DrawFullscreenCheckbox()
    {
        Rect outerRect = new Rect(50, 350, 800, 200);
        GUI.BeginGroup(outerRect);
        {
            Rect rects = new Rect(5, 5, 800, 50);
            GUIWrapper.Label(rects, Locale.GetInstance().Get("FULLSCREEN"), new GUIStyle("text"));
        }

        Rect checkBounds = new Rect(25, 50, 64, 64);

        bool fs = GUI.Toggle(checkBounds, fullscreen, "");

        if (fs != fullscreen)
        {
            fullscreen = fs;
            Screen.fullScreen = fullscreen;

            CommonGlobalData.GetInstance().SetGameFullscreen(fullscreen);
        }

        GUI.EndGroup();
    }

    void AudioOptions()
    {
        Rect audioRect = new Rect(50, 0, 800, 200);
        GUI.BeginGroup(audioRect);
        {
            Rect labelSoundBounds = new Rect(5, 50, 800, 100);

            GUIWrapper.Label(labelSoundBounds, Locale.GetInstance().Get("SOUNDVOLUME") + " - " + ((int)soundValue).ToString() + "%", new GUIStyle("text"));

            Rect soundBounds = new Rect(0, 100, 600, 64);

            // A thumb size of 40 on a 0 to 140 range lets the value run from 0 to 100, which
            // matches the percent label. Because the value is truncated to int, a drag counts only
            // when it crosses a whole number.
            int soundNewVal = (int)GUI.HorizontalScrollbar(soundBounds, soundValue, 40, 0, 140);

            if (soundNewVal != (int)soundValue)
            {
                soundValue = soundNewVal;

                // The value is already whole, so rounding returns the same number, for example 73.
                int value = (Mathf.RoundToInt(soundValue));

                CommonGlobalData.GetInstance().SetGameSoundVolume(value);
                SoundController.GetInstance().SetSoundVolume(value);
            }
        }
        GUI.EndGroup();

        Rect musicRect = new Rect(50, 250, 800, 200);
        GUI.BeginGroup(musicRect);
        {
            Rect labelMusicBounds = new Rect(5, 50, 800, 100);

            GUIWrapper.Label(labelMusicBounds, Locale.GetInstance().Get("MUSICVOLUME") + " - " + ((int)musicValue).ToString() + "%", new GUIStyle("text"));

            Rect musicBounds = new Rect(0, 100, 600, 64);

            // Same range and change test as the sound scrollbar, applied to music volume.
            int musicNewVal = (int)GUI.HorizontalScrollbar(musicBounds, musicValue, 40, 0, 140);

            if (musicNewVal != (int)musicValue)
            {
                musicValue = musicNewVal;

                int value = (Mathf.RoundToInt(musicValue));

                CommonGlobalData.GetInstance().SetGameMusicVolume(value);
                SoundController.GetInstance().SetMusicVolume(value);
            }
        }
        GUI.EndGroup();
    }
}

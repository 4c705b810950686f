/*
 * Shows one fading image button centered on screen, and for the fullscreen case switches the
 * display to a resolution taken from Screen.resolutions. MuseWebCommandsGUI starts disabled.
 * SetFullscreen picks the button and enables the component. OnGUI then draws the button each
 * frame, while Update fades it in while a click is allowed and out afterwards, and disables the
 * component once the fade ends.
 */
using UnityEngine;
using MuseBase;
using System.Xml.Serialization;


[System.Serializable]
public class MuseWebCommandButton
{
    public Texture2D normal;
    public Texture2D rollover;

    public delegate void ButtonClick();
    public ButtonClick onClick;

    GUIStyle style = null;

    /// <summary>
    /// Built once on first access; its fixed size comes from the normal texture, so that texture
    /// must be assigned before Style is read.
    /// </summary>
    public GUIStyle Style
    {
        get
        {
            if (style == null)
            {
                style = new GUIStyle();
                style.normal.background = normal;
                style.onNormal.background = normal;
                style.hover.background = rollover;
                style.onHover.background = rollover;
                style.fixedWidth = normal.width;
                style.fixedHeight = normal.height;
            }
            return style;
        }
    }

    public void Click()
    {
        Debug.Log("Click");
        if (onClick != null)
            onClick();
    }
}

public class MuseWebCommandsGUI : MonoBehaviour
{
    public int windowId = -1;

    public MuseWebCommandButton fullScreen;

    private MuseWebCommandButton activeButton;

    private bool isButtonEnabled = false;

    float fade = 0;

    public bool openFullscreen = true;


    // Use this for initialization
    void Awake()
    {
        fullScreen.onClick += FullscreenClick;
                
        // A negative id set in the inspector means a fresh id is taken from the shared counter.
        if (windowId < 0)
            windowId = MuseWinSettings.NextWinId;

        this.enabled = false;

    }

    public void SetFullscreen()
    {
        activeButton = fullScreen;
        isButtonEnabled = true;
        this.enabled = true;
    }

    public void FullscreenClick()
    {
        Debug.Log("clicky");
        Resolution res = Screen.resolutions[Screen.resolutions.Length - 1];
        Screen.SetResolution(res.width, res.height, true);
    }

    void OnGUI()
    {
        int useWindowId = windowId;
        // Centers a 172 by 155 window; on a 1024 by 768 screen the origin is (426, 306) after
        // integer division.
        GUI.Window(useWindowId, new Rect((Screen.width - 172) / 2, (Screen.height - 155) / 2, 172, 155), ButtonWindow, "", GUIStyle.none);
        GUI.BringWindowToFront(windowId);
    }
    void ButtonWindow(int id)
    {
        Color tint = new Color(1, 1, 1, fade);
        GUI.color = tint;
        // The button is drawn before isButtonEnabled is checked, so it stays visible during the
        // fade-out, but a click then does nothing.
        if (activeButton != null && GUILayout.Button("", activeButton.Style) && isButtonEnabled)
        {
            activeButton.Click();
            activeButton = null;
            isButtonEnabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (openFullscreen)
        {
            SetFullscreen();
            openFullscreen = false;
        }
        // Fade moves 2 per second, so a full fade takes about half a second; the component
        // disables itself only after fade drops below zero.
        if (isButtonEnabled && fade < 1)
            fade += Time.deltaTime * 2;
        else if (!isButtonEnabled && fade >= 0)
            fade -= Time.deltaTime * 2;
        else if (!isButtonEnabled)
        {
            this.enabled = false;
            activeButton = null;
        }
    }

}

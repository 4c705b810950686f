/*
 * Shows an information panel with a message and an exit button, and both fade back to the main
 * menu. The message and a return name are set through the two private setters. OnGUI draws at
 * depth -1 so the panel sits above GUI drawn at a higher depth.
 */
using UnityEngine;

public class GUIMessenger : MonoBehaviour
{
    bool onlyOne = false;

    int width = 800;
    int height = 500;

    string msg = "";

    string returner = "MainMenu";

    void Start()
    {
    }

    void SetMessage(string msg)
    {
        this.msg = msg;
    }

    void SetCallbackGameObject(string returner)
    {
        this.returner = returner;
    }

    void OnGUI()
    {
        // Lower depth is drawn on top, so this panel covers other OnGUI output.
        GUI.depth = -1;
        GUIController.GetInstance().OnPreGUI();

        Color col = GUI.color;
        // Keeps the current tint but forces full opacity, so a fade alpha left in GUI.color does
        // not make the panel translucent.
        GUI.color = new Color(col.r, GUI.color.g, GUI.color.b, 1.0f);

        // Centres the panel in a 1680 by 1050 layout: (1680 - 800) / 2 = 440 and (1050 - 500) / 2
        // = 275.
        Rect rect = new Rect((1680 - width) / 2, (1050 - height) / 2, width, height);

        GUI.Box(rect, "", new GUIStyle("bg_big"));
        
        Rect rect2 = new Rect((1680 - 338) / 2, (1050 - height) / 2 - 43, 338, 86);

        GUIWrapper.Button(rect2, Locale.GetInstance().Get("INFORMATION"), new GUIStyle("bg_topic"));
        GUI.BeginGroup(rect);
        {
            Rect rect3 = new Rect(50, 50, width - 100, height - 200);

            // The message is drawn as a button, so clicking the text also returns to the main
            // menu.
            if (GUIWrapper.Button(rect3, msg, new GUIStyle("text")))
            {
                GUIController.GetInstance().FadeOver("MainMenu");
            }

            Rect labelNoBounds = new Rect((width / 2) - 125, height - 125, 250, 80);

            if (GUIWrapper.Button(labelNoBounds, Locale.GetInstance().Get("EXIT")))
            {
                GUIController.GetInstance().FadeOver("MainMenu");
            }
            GUI.EndGroup();
        }
    }
}

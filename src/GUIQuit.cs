/*
 * Asks the player to confirm quitting: yes calls Application.Quit, and no fades back to the main
 * menu. The panel is centred in the same 1680 by 1050 layout that the other menu screens use.
 */
using UnityEngine;

public class GUIQuit : MonoBehaviour
{
    int width = 700;
    int height = 400;

    void OnGUI()
    {
        GUIController.GetInstance().OnPreGUI();

        GUIController.GetInstance().DrawCommonBackground();

        Rect rect = new Rect((1680 - width) / 2, (1050 - height) / 2, width, height);

        GUI.Box(rect, "", new GUIStyle("bg_big"));

        Rect rect2 = new Rect((1680 - 338) / 2, (1050 - height) / 2 - 43, 338, 86);

        GUIWrapper.Button(rect2, Locale.GetInstance().Get("QUESTION"), new GUIStyle("bg_topic"));

        // Same origin as the box, so child coordinates are relative to its top-left corner at
        // (490, 325).
        GUI.BeginGroup(new Rect((1680 - width) / 2, (1050 - height) / 2, width, height));
        {
            Rect rect3 = new Rect(225, 150, 400, 300);

            GUIWrapper.Label(rect3, Locale.GetInstance().Get("ASKAREYOUSURE"), new GUIStyle("text"));

            Rect bounds = new Rect(50, 250, 250, 80);

            if (GUIWrapper.Button(bounds, Locale.GetInstance().Get("YES")))
            {
                Application.Quit();
            }

            // Placed 50 units from the right edge: x = 700 - 300 = 400, and the button ends at
            // 650.
            Rect bounds2 = new Rect(width - 300, 250, 250, 80);

            if (GUIWrapper.Button(bounds2, Locale.GetInstance().Get("NO")))
            {
                GUIController.GetInstance().FadeOver("MainMenu");
            }
        }
        GUI.EndGroup();
    }
}

/*
 * Presents the multiplayer screen: a description, an auto-connect option shown disabled, and
 * buttons to look for a game or go back. Start copies the stored auto-connect flag into bactive,
 * and the toggle displays it. Finding a game builds a host record from the local player's network
 * address, registers it with NetworkGame and returns to the main menu.
 */
using UnityEngine;

public class GUIMultiplayer : MonoBehaviour
{
    bool bactive = false;
    bool soundOverPlayed = false;

    int width = 900;
    int height = 500;

    void Start()
    {
        // Without the global data object, bactive keeps its default of false.
        if (CommonGlobalData.GetInstance() == null)
        {
            return;
        }

        bactive = CommonGlobalData.GetInstance().GetAutoConnect();
    }

    void OnGUI()
    {
        GUIController.GetInstance().OnPreGUI();

        GUIController.GetInstance().DrawCommonBackground();

        Rect rect = new Rect((1680 - width) / 2, (1050 - height) / 2, width, height);

        GUI.Box(rect, "", new GUIStyle("bg_big"));

        // The 338-wide title plate is centred horizontally and raised 43 units so it straddles the
        // panel's top edge: y = 275 - 43 = 232.
        Rect rect2 = new Rect((1680 - 338) / 2, (1050 - height) / 2 - 43, 338, 86);

        GUIWrapper.Button(rect2, Locale.GetInstance().Get("MULTIPLAYER"), new GUIStyle("bg_topic"));

        GUI.BeginGroup(rect);
        {
            Rect rect3 = new Rect(50, 75, width - 100, height - 100);

            GUIWrapper.Label(rect3, Locale.GetInstance().Get("MULTI_DESC"), new GUIStyle("text"));

            // Everything drawn until GUI.enabled is restored is greyed out and ignores input, so
            // the auto-connect button and toggle only display the stored value.
            GUI.enabled = false;
            Rect labelBounds = new Rect(90, 200, 500, 64);

            if (GUIWrapper.Button(labelBounds, Locale.GetInstance().Get("MULTI_AUTOCONNECT"), new GUIStyle("btnEmpty")))
            {
                SoundController.GetInstance().PlaySound("BtnOnDown");

                bactive = !bactive;

                CommonGlobalData.GetInstance().SetAutoConnect(bactive);
            }

            Rect labelDescBounds = new Rect(130, 270, 600, 200);

            GUIWrapper.Label(labelDescBounds, Locale.GetInstance().Get("MULTI_AUTOCONNECT_DESC"), new GUIStyle("text"));

            Rect autoConnectBounds = new Rect(50, 200, 64, 64);
            
            bactive = GUI.Toggle(autoConnectBounds, bactive, "");

            // Re-enabled here so the find and back buttons below accept clicks.
            GUI.enabled = true;

            Rect backBounds = new Rect(50, 375, 250, 80);

            if (GUIWrapper.Button(backBounds, Locale.GetInstance().Get("MULTI_FINDMULTIGAME")))
            {
                // The record describes this machine: the shared game type, the player's nickname
                // as its name, and one address and port taken from Network.player.
                HostData hd = new HostData();

                hd.gameType = CommonGlobalData.GetInstance().uniqueGameType;
                hd.gameName = CommonGlobalData.GetInstance().GetNickname();

                hd.ip = new string[1];
                hd.ip[0] = Network.player.ipAddress;
                hd.port = Network.player.port;
                hd.comment = "0";

                NetworkGame.GetInstance().AddFindMultiplayerGame(hd);

                GUIController.GetInstance().FadeOver("MainMenu");
            }

            Rect backMulti = new Rect(width - 300, 375, 250, 80);

            if (GUIWrapper.Button(backMulti, Locale.GetInstance().Get("BACK")))
            {
                GUIController.GetInstance().FadeOver("MainMenu");
            }
            GUI.EndGroup();
        }
    }
}

// Prefabs of the multiplayer search: the network informer (MainMenuNetworkInformer) and its invitation panels.
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        static Transform NetworkInformerPrefab()
        {
            Transform invite = Prefab("Invite", root =>
            {
                foreach (string text in new[] { "Text", "InvitingWhom", "InvitingStatus" }) Text(Go(text, root), "");
                InviteButton(root, "CancelBtn", "OnCancelBtnDown");
                InviteButton(root, "YesBtn", "OnYesBtnDown");
                InviteButton(root, "BackBtn", "OnNoBtnDown");
            });
            GameObject entryText = Prefab("EntryText", g => Text(g, "")).gameObject;
            return Prefab("InGameNetworkInformer", root =>
            {
                GameObject informer = Go("Transform", root);
                Add<MainMenuNetworkInformer>(informer, m =>
                {
                    m.invites = invite;
                    m.guiTextWithoutPixelCorrect = entryText;
                    m.costFont = new Font();
                    m.costFontMaterial = new Material((Shader)null);
                });
                Button(informer, "AbortBtn", "OnAbortBtnDown");
                GameObject status = Button(informer, "Status", "OnStatusBtnDown");
                GameObject text = Go("Text", status);
                Text(text, "");
                Add<MainMenuTextfield>(text, t => t.isEditable = false);
                Picture(Go("Background", informer), "Background");
                Picture(Go("AdditionalBackground", informer), "AdditionalBackground");
                Button(informer, "NextBtn", "OnNextBtnDown");
                Button(informer, "PrevBtn", "OnPrevBtnDown");
            });
        }

        // A GUITexture button (MainMenuButton) whose click broadcasts msg to its root (MessengerOnDown).
        static GameObject Button(GameObject parent, string name, string msg)
        {
            GameObject button = Go(name, parent);
            Picture(button, name);
            Add<MainMenuButton>(button);
            Add<MessengerOnDown>(button, m => m.msgToSend = msg);
            return button;
        }

        static void InviteButton(GameObject panel, string name, string msg)
        {
            GameObject button = Go(name, panel);
            Picture(button, name);
            Add<MainMenuButton>(button);
            Add<MessengerOnDownSender>(button, m => { m.msgToSend = msg; m.sender = panel.transform; });
        }
    }
}

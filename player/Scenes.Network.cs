// Prefabs of the multiplayer search: the network informer (MainMenuNetworkInformer) and its invitation panels.
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// The Invite panel and EntryText prefabs are built first because the informer's lambda
        /// hands both to MainMenuNetworkInformer. The returned Transform is the
        /// InGameNetworkInformer root, whose child Transform carries the informer and its buttons.
        /// </summary>
        static Transform NetworkInformerPrefab()
        {
            Transform invite = Prefab("Invite", root =>
            {
                foreach (string text in new[] { "Text", "InvitingWhom", "InvitingStatus" }) Text(Go(text, root), "");
                // Each button reports to the Invite panel root as its sender. BackBtn sends
                // OnNoBtnDown, so its message is not named after the button.
                InviteButton(root, "CancelBtn", "OnCancelBtnDown");
                InviteButton(root, "YesBtn", "OnYesBtnDown");
                InviteButton(root, "BackBtn", "OnNoBtnDown");
            });
            // Prefab returns a Transform, so .gameObject takes its object for the field.
            GameObject entryText = Prefab("EntryText", g => Text(g, "")).gameObject;
            return Prefab("InGameNetworkInformer", root =>
            {
                GameObject informer = Go("Transform", root);
                informer.transform.localPosition = new Vector3(0.5f, 0f, 0f);   // the list (at local y 1.03 and up) slides down from the top
                Add<MainMenuNetworkInformer>(informer, m =>
                {
                    m.invites = invite;
                    m.guiTextWithoutPixelCorrect = entryText;
                    m.costFont = new Font();
                    m.costFontMaterial = new Material((Shader)null);
                });
                // Place sets local position and scale. AbortBtn sits at x 0.14 and Status at x 0,
                // both on the 0.97 row and 0.04 high, with widths 0.06 and 0.2.
                Place(Button(informer, "AbortBtn", "OnAbortBtnDown"), 0.14f, 0.97f, 0.06f, 0.04f);
                GameObject status = Place(Button(informer, "Status", "OnStatusBtnDown"), 0f, 0.97f, 0.2f, 0.04f);
                GameObject text = Go("Text", status);
                Text(text, "").anchor = TextAnchor.MiddleCenter;
                Add<MainMenuTextfield>(text, t => t.isEditable = false);
                Add<MainMenuText>(text, t => t.retrieveLocale = false);
                // Background is raised to y 1.2 and is 0.45 high, while AdditionalBackground spans
                // 0.3 wide on the 0.97 row.
                Place(Picture(Go("Background", informer), "Background").gameObject, 0f, 1.2f, 0.2f, 0.45f);
                Place(Picture(Go("AdditionalBackground", informer), "AdditionalBackground").gameObject, 0f, 0.97f, 0.3f, 0.06f);
                // NextBtn and PrevBtn get no Place call, so they keep the transform Go and Picture
                // give them.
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

        /// <summary>
        /// z is fixed at 1 in both position and scale. Returning go lets a caller place a new
        /// button and keep it, as Status does before its Text child is added.
        /// </summary>
        static GameObject Place(GameObject go, float x, float y, float width, float height)
        {
            go.transform.localPosition = new Vector3(x, y, 1f);
            go.transform.localScale = new Vector3(width, height, 1f);
            return go;
        }

        /// <summary>
        /// Unlike Button, it uses MessengerOnDownSender, records the panel as sender and returns
        /// nothing.
        /// </summary>
        static void InviteButton(GameObject panel, string name, string msg)
        {
            GameObject button = Go(name, panel);
            Picture(button, name);
            Add<MainMenuButton>(button);
            Add<MessengerOnDownSender>(button, m => { m.msgToSend = msg; m.sender = panel.transform; });
        }
    }
}

/*
 * Replaces this object's GUITexture image whenever an OnSetGUITexture message delivers a new
 * texture.
 */
using UnityEngine;

public class SetGUITexture : MonoBehaviour 
{
    void OnSetGUITexture(Texture2D texture)
    {
        guiTexture.texture = texture;
    }
}

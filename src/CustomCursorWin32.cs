/*
 * Moves a GUITexture on this object to follow the mouse, hides the system cursor, and shows
 * cursorOver for 0.2 seconds after each left click.
 */
using UnityEngine;

public class CustomCursorWin32 : MonoBehaviour {
 
    public Texture2D cursor;
    public Texture2D cursorOver;
    public float cursorWidth = 15;
    public float cursorHeight = 15;
 
    public Vector2 offset;
 	private GUITexture guitexture;
    Rect pos = new Rect();
 
    void Awake () {
        DontDestroyOnLoad(this.gameObject);
        // Expects a GUITexture component on the same GameObject; only its texture is swapped on
        // click.
        guitexture = (GUITexture)gameObject.GetComponent(typeof(GUITexture));
		guitexture.texture = cursor;
        Screen.showCursor = false;
    }
 
    void Update () {
        pos.x = Input.mousePosition.x - offset.x;
        // pixelInset uses screen pixels from the bottom left, like Input.mousePosition, so no y
        // flip is needed; the drawn size is fixed at 48 by 48.
        pos.y = Input.mousePosition.y - offset.y;
		pos.width = 48;
		pos.height = 48;
        guitexture.pixelInset = pos;
 		if (Input.GetMouseButtonDown(0)) {
            SetOverCursor();
        }
    }
 
    void SetOverCursor() {
    	guitexture.texture = cursorOver;
        Invoke("InvokeSetNormalCursor", 0.2f);
    }
 
    void InvokeSetNormalCursor() {
      	guitexture.texture = cursor;
    }
 
}

/*
 * Hides the system cursor and draws a texture at the mouse position in OnGUI, switching to
 * cursorOver for 0.2 seconds after each left click.
 */
using UnityEngine;

public class CustomCursorOnGUI : MonoBehaviour {
 
    public Texture2D cursor;
    public Texture2D cursorOver;
    public float cursorWidth = 15;
    public float cursorHeight = 15;
    public Vector2 offset;
    
    private Rect rect;
    private Texture2D renderCursor;
 
    void Awake () {
 		DontDestroyOnLoad(this.gameObject);
        rect.width = cursorWidth;
        rect.height = cursorHeight;
        rect.x = Input.mousePosition.x;
        rect.y = Input.mousePosition.y;
        Screen.showCursor = false;
        renderCursor = cursor;
    }
 
    void Update () {
        rect.x = Input.mousePosition.x - offset.x;
        // Mouse coordinates start at the bottom left and GUI coordinates at the top left, so y is
        // flipped: on a 600-pixel screen with the mouse at y 100 and offset y 5, rect.y is 495.
        rect.y = Screen.height-Input.mousePosition.y - offset.y;
 
        if (Input.GetMouseButtonDown(0)) {
            SetOverCursor();
        }
    }
 
    void SetOverCursor() {
        renderCursor = cursorOver;
        // Invoke finds the method by name, so renaming InvokeSetNormalCursor breaks the reset
        // without a compile error.
        Invoke("InvokeSetNormalCursor", 0.2f);
    }
 
    void InvokeSetNormalCursor() {
        renderCursor = cursor;
    }
 
    void OnGUI() {
        GUI.depth = -2;
        GUI.DrawTexture(rect, renderCursor);
    }
 
}

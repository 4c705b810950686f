/*
 * Publishes screen size, mouse position, the GUI skin and the camera as static state shared by the
 * GUI code. Awake and Start copy the screen size and inspector assignments into the statics, so
 * the last instance to wake decides them. Update samples the mouse each frame. When a button is
 * held outside the screen, it clears input and GUI capture once per exit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class MuseWinSettings : MonoBehaviour
{
    public GUISkin assignSkin;
    public static GUISkin PrimarySkin = null;

    public Camera assignCamera;

    public static Camera MainCamera = null;

    public static bool mainFocus = false;
    public static int theLeft;
    public static int theWidth;
    public static int theHeight;
    public static int footerHeight;
    public static float mouseX;
    public static float mouseY;
    public static Vector3 mousePos;
    public static Vector2 mouseScaling;
    static Vector2 calibration = new Vector2(0, 0);
    static System.Object myLock = new System.Object();
    static int winId;

    void Awake()
    {
        theWidth = Screen.width;
        theHeight = Screen.height;
        PrimarySkin = assignSkin;
        MainCamera = assignCamera;
    }

    void Start()
   {
        theWidth = Screen.width;
        theHeight = Screen.height;
        StartCoroutine(Periodic());
    }

    public static int NextWinId
    {
        get
        {
            // Pre-increments under a lock, so ids start at 1 and no two callers get the same
            // value.
            lock (myLock)
                return ++winId;
            
        }
    }

    IEnumerator Periodic()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
        }
    }

    public static bool GetMainKeyDown(KeyCode key)
    {
        return mainFocus && Input.GetKeyDown(key);
    }

    public static bool GetMainKey(KeyCode key)
    {
        return mainFocus && Input.GetKey(key);
    }

    public static bool IsMouseInWindow()
    {
        // With footerHeight and theLeft both at their default 0, any position with non-negative
        // coordinates counts as inside.
        return mouseY >= footerHeight && mouseX >= theLeft;
    }

    bool movedOut = false;

    void Update()
    {
        mousePos = Input.mousePosition;
        
        mouseX = mousePos.x ;
        mouseY = mousePos.y ; 
        
        if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
        {
            if (mouseX <= theWidth && mouseX >= 0 && mouseY <= theHeight && mouseY >= 0)
                movedOut = false;
            else
            {
                // movedOut makes the reset happen once per exit; moving back inside while a button
                // is held clears it again.
                if (!movedOut)
                {
                    Input.ResetInputAxes();
                    GUIUtility.hotControl = 0;
                    movedOut = true;
                }
            }
        }
    }

}

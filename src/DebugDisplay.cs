/*
 * Draws an on-screen debug line with the hole name, the number of live children under
 * GameController.HoleParentObject and the elapsed real time. It sits at 60% of the screen width,
 * with a font 2% of the screen height.
 */
using UnityEngine;
using System;

public class DebugDisplay : BaseController
{
    float deltaTime = 0.0f;

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Integer arithmetic, e.g. at 1920x1080 the label starts at x 1152 and the font is 21
        // pixels.
        Rect rect = new Rect(w * 60 / 100, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
        // TimeSpan text begins "hh:mm:ss" for runs under a day, so the first eight characters keep
        // just that.
        string text = string.Format("{0} Holes , {1} Live\n Time: {2}", MainController.HoleManager._HoleName, MainController.GameController.HoleParentObject.transform.childCount, TimeSpan.FromSeconds(Time.realtimeSinceStartup).ToString().Substring(0, 8));
        GUI.Label(rect, text, style);
    }
}

using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class FadeInScript : MonoBehaviour {

    public Texture2D fadeInTex;
    float fadeInSpeed = 10f;

    int drawDepth = -1000;

    float alpha = 1f;
    int fadeDir = -1;

    void OnGUI()
    {
        // At speed 10 a full fade from 1 to 0 takes about 0.1 seconds; Clamp01 keeps alpha within
        // 0 to 1. OnGUI runs for each GUI event, so alpha moves only on the repaint, once a frame.
        if (Event.current.type == EventType.Repaint)
            alpha += fadeDir * fadeInSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);

        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        // A depth of -1000 draws the overlay above GUI with higher depth values.
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeInTex);
    }

    /// <summary>
    /// Pass -1 to fade in to clear, 1 to fade out to the texture.
    /// </summary>
    public void BeginFade(int direction)
    {
        fadeDir = direction;
    }

    void OnLevelWasLoaded(int level)
    {
        // Scene 0 does not restart the fade.
        if(level > 0)
        {
            BeginFade(-1);
        }
    }
}

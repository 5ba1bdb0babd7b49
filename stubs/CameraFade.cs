// Replacement for the outside screen-fade script: after a delay the overlay's alpha changes over a
// duration, drawn each frame as a full-screen label, then the finish callback runs once.
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    Color colour;
    bool fadeIn;
    float duration;
    float delay;
    float elapsed;
    Action onFinish;

    public static void StartAlphaFade(Color colour, bool isFadeIn, float duration, float delay, Action onFinish)
    {
        CameraFade fade = new GameObject("CameraFade").AddComponent<CameraFade>();
        fade.colour = colour;
        fade.fadeIn = isFadeIn;
        fade.duration = duration;
        fade.delay = delay;
        fade.onFinish = onFinish;
    }

    void OnGUI()
    {
        elapsed += Time.deltaTime;
        float alpha = Math.Clamp((elapsed - delay) / duration, 0f, 1f);
        colour.a = fadeIn ? 1f - alpha : alpha;
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "fade " + colour.a.ToString("0.00"));
        if (alpha < 1f || onFinish == null) return;
        Action finish = onFinish;
        onFinish = null;
        finish();
    }
}

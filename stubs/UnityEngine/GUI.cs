// Stand-in for the game engine's immediate-mode GUI (UnityEngine): nothing is drawn; each label and
// button is recorded for the host, and a click given for the frame presses the first button under it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, nothing is drawn and styles are ignored: labels and buttons are only logged in
    /// drawn, and the first Button containing the set click returns true and clears it.
    /// </summary>
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
        }
    }

    public enum TextAnchor { MiddleCenter }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin;
        public static List<string> drawn = new List<string>();
        public static Vector3? click;

        public static void Label(Rect position, string text, GUIStyle style = null)
        {
            drawn.Add("label \"" + text + "\" " + position);
        }

        public static bool Button(Rect position, string text, GUIStyle style = null)
        {
            drawn.Add("button \"" + text + "\" " + position);
            if (click == null) return false;
            Vector3 p = click.Value;
            if (p.x < position.x || p.y < position.y || p.x >= position.x + position.width || p.y >= position.y + position.height) return false;
            click = null;
            return true;
        }
    }
}

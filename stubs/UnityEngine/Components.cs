// Stand-in for the game engine's built-in components (UnityEngine): camera, sound, renderer and
// 2D collider. Nothing is drawn or played; each keeps the state that the scripts read and set.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject o = Engine.objects.Find(g => g.activeSelf && g.tag == "MainCamera" && g.GetComponent<Camera>() != null);
                return o == null ? null : o.GetComponent<Camera>();
            }
        }

        // 80 pixels a world unit, the screen's centre on the camera's x and y.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) / 80f, c.y + (position.y - Screen.height / 2f) / 80f, position.z);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("play " + (clip == null ? "nothing" : clip.name) + " at " + position);
        }
    }

    public class Renderer : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
    }
}

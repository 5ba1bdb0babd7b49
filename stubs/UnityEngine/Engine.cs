// Stand-in for the game engine's player loop: it holds the scene's objects and runs one frame at a
// time in the engine's order. The host sets the scene builders, loads a level and runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public class Call
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float rate;
        }

        public static Action[] scenes;
        public static int level;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static float time;
        internal static int next = -1;
        static double fixedTime;

        public static void Load(int index)
        {
            foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
            level = index;
            Console.WriteLine("loaded level " + index);
            scenes[index]();
        }

        public static void Frame()
        {
            fixedTime += Time.deltaTime;
            for (; fixedTime >= 0.02; fixedTime -= 0.02) SendAll("FixedUpdate");
            foreach (Behaviour b in Behaviours())
            {
                // Start runs after this frame's FixedUpdate steps, so a new behaviour's first
                // FixedUpdate waits a frame. Unity calls Start before the first FixedUpdate.
                if (b.started || !b.enabled || !b.gameObject.activeSelf) continue;
                b.started = true;
                if (b.Send("Start", null) is System.Collections.IEnumerator routine) ((MonoBehaviour)b).StartCoroutine(routine);
            }
            SendAll("Update");
            time += Time.deltaTime;
            foreach (Call c in invokes.ToArray())
            {
                if (c.owner.gameObject.destroyed) invokes.Remove(c);
                if (c.due > time || !invokes.Contains(c)) continue;
                if (c.rate > 0) c.due += c.rate; else invokes.Remove(c);
                c.owner.Send(c.method, null);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && (c.waitFor == null || c.waitFor.done)) Step(c);
            GUI.drawn.Clear();
            SendAll("OnGUI");
            GUI.click = null;
            if (next < 0) return;
            int index = next;
            next = -1;
            Load(index);
        }

        internal static void Step(Coroutine c)
        {
            if (c.routine.MoveNext())
            {
                // Only a yielded Coroutine is waited on; any other value resumes the routine next
                // frame. Unity honours waits such as WaitForSeconds.
                c.waitFor = c.routine.Current as Coroutine;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        static List<Behaviour> Behaviours()
        {
            List<Behaviour> all = new List<Behaviour>();
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components)
                    if (c is Behaviour b) all.Add(b);
            return all;
        }

        static void SendAll(string message)
        {
            foreach (Behaviour b in Behaviours())
                if (b.started && b.enabled && b.gameObject.activeSelf) b.Send(message, null);
        }
    }
}

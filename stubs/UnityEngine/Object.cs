// Stand-in for the game engine's object model (UnityEngine): objects, components and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject is removed, and it is removed at once. Any other object is ignored,
        /// whereas Unity also destroys components and does so at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null || go.destroyed) return;
            go.SetActive(false);
            go.destroyed = true;
            Engine.objects.Remove(go);
        }

        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            // Components are shallow copies and get no Awake or OnEnable. Unity runs both on an
            // active clone.
            GameObject copy = (GameObject)source.MemberwiseClone();
            copy.name = source.name + "(Clone)";
            copy.components = new List<Component>();
            foreach (Component c in source.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Behaviour b) b.started = false;
                if (clone is Transform t) copy.transform = t;
                copy.components.Add(clone);
            }
            Engine.objects.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.active && o.name == name);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (components.Find(c => r.type.IsInstanceOfType(c)) == null) AddComponent(r.type);
            Component added = (Component)Activator.CreateInstance(type);
            added.gameObject = this;
            components.Add(added);
            // Awake is sent even when the object is inactive. Unity holds Awake until the object
            // is first activated.
            added.Send("Awake", null);
            if (active && added is Behaviour b && b.enabled) b.Send("OnEnable", null);
            return added;
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            if (!value) Engine.coroutines.RemoveAll(c => c.owner.gameObject == this);
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && b.enabled) b.Send(value ? "OnEnable" : "OnDisable", null);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A message no component handles is silently dropped, whereas Unity's default logs an
            // error.
            foreach (Component c in components.ToArray()) c.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        // Finds a message by name, private ones included, and calls it; returns what it returns.
        internal object Send(string message, object value)
        {
            string key = GetType().FullName + "." + message;
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Setting parent keeps the stored offset, so the world position shifts. Unity's parent
        /// setter keeps the world position.
        /// </summary>
        public Transform parent;
        public Quaternion rotation;
        Vector3 local;

        public Vector3 position
        {
            get { return parent == null ? local : parent.position + local; }
            set { local = parent == null ? value : value - parent.position; }
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            rotation.eulerAngles = rotation.eulerAngles + axis * angle;
        }
    }

    public class Behaviour : Component
    {
        internal bool started;
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (value == on) return;
                on = value;
                if (gameObject.activeSelf) Send(value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(c => c.owner == this);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }
}

// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours,
// transforms and coroutines. The frame loop and scene loading live in EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null and is false as a bool.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return this == other as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Takes effect at the end of the frame.
        public static void Destroy(Object o)
        {
            if (!IsNull(o))
                EngineHost.doomed.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (!IsNull(go))
                go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here: passing a component throws
            // InvalidCastException, while Unity's Instantiate copies the component's whole object
            // and returns the copy's component.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = source.Clone();
            copy.transform.localPosition = source.transform.position;
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject o in EngineHost.Active())
            {
                if (o is T)
                    found.Add((T)(Object)o);
                else
                    foreach (Component c in o.components)
                        if (c is T)
                            found.Add((T)(Object)c);
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            EngineHost.objects.Add(this);
            AddComponent(typeof(Transform));
            foreach (Type type in components)
                AddComponent(type);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// The whole name is compared, so a name with slashes finds nothing, unlike Unity, which
        /// walks such a name as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject o in EngineHost.Active())
                if (o.name == name)
                    return o;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T)
                    found.Add((T)(object)c);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour)
            {
                // Public strings and arrays start as the engine's serialisation leaves them.
                foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (f.FieldType == typeof(string) && f.GetValue(c) == null)
                        f.SetValue(c, "");
                    else if (f.FieldType.IsArray && f.GetValue(c) == null)
                        f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
                // Awake runs here even on an inactive object, unlike Unity, which holds it until
                // the object becomes active.
                EngineHost.Awaken((MonoBehaviour)c);
            }
            return c;
        }

        public void SendMessage(string methodName) { Send(methodName, null, false); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, false); }

        // Calls the method of that name, public or not, on every behaviour of the object.
        internal void Send(string methodName, object value, bool quiet)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = EngineHost.FindMethod(c.GetType(), methodName);
                if (m == null)
                    continue;
                received = true;
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
            }
            if (!received && !quiet)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.active = active;
            copy.tag = tag;
            Transform t = copy.transform;
            t.localPosition = transform.localPosition;
            t.localScale = transform.localScale;
            t.eulerAngles = transform.eulerAngles;
            List<MonoBehaviour> woken = new List<MonoBehaviour>();
            for (int i = 1; i < components.Count; i++)
            {
                Component c = components[i].Copy();
                c.gameObject = copy;
                copy.components.Add(c);
                if (c is MonoBehaviour)
                    woken.Add((MonoBehaviour)c);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone().transform.SetParent(t, false);
            foreach (MonoBehaviour b in woken)
                EngineHost.Awaken(b);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy()
        {
            // Fields are copied shallowly, so arrays and references to objects inside the copied
            // hierarchy stay shared with the original. Unity's Instantiate gives copies their own
            // arrays and points such references at the new objects.
            Component c = (Component)MemberwiseClone();
            if (c is MonoBehaviour)
                ((MonoBehaviour)c).awoken = ((MonoBehaviour)c).started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            EngineHost.routines.Add(c);
            EngineHost.Step(c);
            return c;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent { get { return parentTransform; } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public Vector3 localPosition { get { return local; } set { local = value; } }

        // Children follow their parent's position; rotation and scale are not composed.
        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        /// <summary>
        /// The angles are simply added, so turns about several axes don't compose as Unity's
        /// quaternion rotation in local space does.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
    }
}

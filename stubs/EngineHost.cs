// Stand-in for the Unity player's loop, for the example and the tests: it registers scene
// builders, loads scenes, runs frames, taps and drags objects as the player's finger would, and
// resets everything between tests. An exception in a script is logged and kept in Errors, as the
// engine logs it and goes on.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static string LastUrl { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<string> levels = new List<string>();
        internal static string pendingLevel, loadedLevelName = "";
        internal static int frame;
        internal static double now;
        internal static Vector3 mousePosition;
        internal static bool mouseDown, mouseUp, mouseHeld;
        internal static KeyCode? key;

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<MonoBehaviour> sleeping = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<GameObject, string>> messages = new List<KeyValuePair<GameObject, string>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static List<KeyValuePair<FieldInfo, object>> statics;
        static bool building;

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
            if (!levels.Contains(scene))
                levels.Add(scene);
        }

        // Every object not kept by DontDestroyOnLoad goes, then the scene's builder makes its
        // objects, and their Awakes run once the whole scene exists.
        public static void LoadScene(string scene)
        {
            foreach (GameObject o in objects.ToArray())
                if (o.transform.parent == null && !o.kept)
                    DestroyNow(o);
            if (!levels.Contains(scene))
                levels.Add(scene);
            loadedLevelName = scene;
            Debug.Log("Loaded scene " + scene);
            Action build;
            building = true;
            try
            {
                if (builders.TryGetValue(scene, out build))
                    build();
            }
            finally
            {
                building = false;
            }
            MonoBehaviour[] woken = sleeping.ToArray();
            sleeping.Clear();
            foreach (MonoBehaviour b in woken)
                Awaken(b);
        }

        public static void Frame()
        {
            frame++;
            // Time advances a fixed 0.02 s each frame, unlike Unity, where frame time varies.
            now = frame * (double)FrameTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            KeyValuePair<GameObject, string>[] sent = messages.ToArray();
            messages.Clear();
            foreach (KeyValuePair<GameObject, string> m in sent)
                if (m.Key.activeInHierarchy)
                    Guard(() => m.Key.Send(m.Value, null, true));
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b))
                    Call(b, "Update");
            foreach (Coroutine c in routines.ToArray())
                if (Ready(c))
                    Step(c);
            foreach (Coroutine c in routines.ToArray())
                if (c.wait is WaitForEndOfFrame && c.frame <= frame)
                    Step(c);
            foreach (Object o in doomed.ToArray())
                DestroyNow(o);
            doomed.Clear();
            mouseDown = mouseUp = false;
            key = null;
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Frame();
        }

        // A tap is one frame in which the object gets the engine's mouse messages for a click.
        public static void Tap(GameObject o)
        {
            if (Camera.main != null)
                mousePosition = Camera.main.WorldToScreenPoint(o.transform.position);
            // The mouse messages go straight to the object, with no collider or raycast, whereas
            // Unity sends them only to a collider under the pointer.
            Queue(o, "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton");
            Frame();
        }

        // A press at one screen point and a drag to another, in two frames.
        public static void Drag(GameObject o, Vector3 from, Vector3 to)
        {
            Mouse(from, true, false);
            Queue(o, "OnMouseDown");
            Frame();
            Mouse(to, false, true);
            // OnMouseDrag is sent in one frame only, while Unity sends it every frame the button
            // stays held.
            Queue(o, "OnMouseDrag", "OnMouseUp");
            Frame();
        }

        // Where the pointer is, and whether the button goes down or up, for the next frame; it is
        // held from down until up.
        public static void Mouse(Vector3 position, bool down, bool up)
        {
            mousePosition = position;
            mouseDown = down;
            mouseUp = up;
            mouseHeld = down || mouseHeld && !up;
        }

        public static void PressKey(KeyCode pressed) { key = pressed; }

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            levels.Clear();
            builders.Clear();
            sleeping.Clear();
            messages.Clear();
            Log.Clear();
            Errors.Clear();
            pendingLevel = LastUrl = null;
            loadedLevelName = "";
            frame = 0;
            now = 0;
            mousePosition = Vector3.zero;
            mouseDown = mouseUp = mouseHeld = false;
            key = null;
            building = false;
            Application.internetReachability = NetworkReachability.NotReachable;
            PlayerPrefs.values.Clear();
            Screen.width = 480;
            Screen.height = 800;
            Screen.dpi = 160;
            Application.identifier = Application.productName = "";
            Application.platform = RuntimePlatform.Android;
            RenderTexture.active = null;
            GoogleMobileAds.Api.MobileAds.Reset();
            ConsoliAds.Reset();
            AppStore.Reset();
            RestoreStatics();
        }

        // Static fields of the scripts go back to their first values, as a new run of the game
        // starts them.
        static void RestoreStatics()
        {
            if (statics != null)
            {
                foreach (KeyValuePair<FieldInfo, object> s in statics)
                    s.Key.SetValue(null, s.Value);
                return;
            }
            statics = new List<KeyValuePair<FieldInfo, object>>();
            Assembly scripts;
            try
            {
                scripts = Assembly.Load("Assembly-CSharp");
            }
            catch (System.IO.IOException)
            {
                return;
            }
            foreach (Type t in scripts.GetTypes())
                if (!t.IsGenericTypeDefinition && !t.IsDefined(typeof(CompilerGeneratedAttribute), false))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly)
                            statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
        }

        internal static GameObject[] Active()
        {
            return objects.FindAll(o => o.activeInHierarchy).ToArray();
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (building)
                sleeping.Add(b);
            else if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static void Step(Coroutine c)
        {
            if (!routines.Contains(c))
                return;
            if (!c.owner || !c.owner.gameObject.activeInHierarchy)
            {
                routines.Remove(c);
                return;
            }
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more)
            {
                routines.Remove(c);
                return;
            }
            c.wait = c.routine.Current;
            c.frame = frame;
            if (c.wait is WaitForSeconds)
                c.resumeAt = now + ((WaitForSeconds)c.wait).seconds;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Tuple<Type, string> key = Tuple.Create(type, name);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
                    {
                        found = m;
                        break;
                    }
            methods[key] = found;
            return found;
        }

        static void Queue(GameObject o, params string[] names)
        {
            foreach (string n in names)
                messages.Add(new KeyValuePair<GameObject, string>(o, n));
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components)
                    if (c is MonoBehaviour)
                        all.Add((MonoBehaviour)c);
            return all;
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForEndOfFrame)
                return false;
            if (c.wait is WWW)
                return ((WWW)c.wait).isDone;
            // Any other yielded value, a nested Coroutine included, resumes on the next frame,
            // while Unity waits for a yielded Coroutine to finish.
            return c.frame < frame && now >= c.resumeAt - 1e-6;
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m != null && m.GetParameters().Length == 0)
                Guard(() => m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            GameObject go = o as GameObject;
            if (go == null)
            {
                if (o is Transform)
                    return;
                if (o is Component)
                    ((Component)o).gameObject.components.Remove((Component)o);
                o.destroyed = true;
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            go.transform.SetParent(null, false);
            foreach (Component c in go.components)
                c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }
    }
}

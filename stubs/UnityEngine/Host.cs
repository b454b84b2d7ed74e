// Stand-in for the Unity player's own side, which the game's scripts never call: the build order and the
// scene builder, the prefab table, running one frame, collisions, the pointer, input, what OnGUI drew, and a reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static string[] BuildOrder = new string[0];
        public static Action<string> SceneBuilder = _ => { };
        public static string SceneName = "";
        public static bool QuitRequested;
        public static event Action Resetting;

        // What the player sets: the object under the pointer, a pending GUI tap, and the input of the next frame.
        public static GameObject Pointed;
        public static Vector2? Tap;
        public static HashSet<string> Keys = new HashSet<string>();
        public static bool MouseDown;
        public static Vector3 MousePosition;
        public static List<Touch> Touches = new List<Touch>();
        public static Vector3 Acceleration;
        public static Dictionary<string, float> Axes = new Dictionary<string, float>();

        // What the game produced: the GUI texts of the last OnGUI pass and every printed line.
        public static List<string> GuiTexts = new List<string>();
        public static List<string> Log = new List<string>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static int loading;
        internal static bool detached;
        static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static string pendingScene;
        static int frameCount;
        static HashSet<string> errors = new HashSet<string>();
        static Dictionary<string, (Action<GameObject> build, Type[] types)> prefabBuilders = new Dictionary<string, (Action<GameObject>, Type[])>();
        static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invoke { public MonoBehaviour owner; public string method; public float next, rate; }

        public static IEnumerable<GameObject> Objects => objects.Where(g => g && g.activeInHierarchy);

        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        public static void Prefab(string name, Action<GameObject> build, params Type[] rootComponents) =>
            prefabBuilders[name] = (build, rootComponents);

        internal static GameObject LoadPrefab(string name)
        {
            if (prefabs.TryGetValue(name, out var p)) return p;
            if (!prefabBuilders.TryGetValue(name, out var builder)) return null;
            detached = true;
            try { p = new GameObject(name, builder.types); builder.build(p); }
            finally { detached = false; }
            return prefabs[name] = p;
        }

        // A persistent listener, as the inspector stores it: copied prefabs point it at their own copies.
        public static void Wire(UI.Button button, Object target, string method, Object argument = null) =>
            button.onClick.persistent.Add((target, method, argument));

        public static void Reset(string dataPath = null)
        {
            foreach (var g in objects.ToList()) Kill(g);
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); pendingAwake.Clear();
            prefabs.Clear(); Keys.Clear(); Touches.Clear(); Axes.Clear(); GuiTexts.Clear(); Log.Clear();
            pendingScene = null; QuitRequested = false; Pointed = null; Tap = null; MouseDown = false;
            MousePosition = Vector3.zero; Acceleration = Vector3.zero; loading = 0; errors.Clear();
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0; Screen.width = 1280; Screen.height = 720;
            AudioListener.volume = 1; Shader.Clear(); Resources.Clear();
            Social.Active = new SocialPlatforms.Local();
            if (dataPath != null) Application.dataPathOverride = dataPath;
            PlayerPrefs.Reload();
            Resetting?.Invoke();
        }

        public static void LoadScene(string name)
        {
            foreach (var g in objects.Where(g => !Root(g).kept).ToList()) Kill(g);
            objects.RemoveAll(g => !g);
            SceneName = name;
            GuiTexts = new List<string>();
            errors.Clear();
            loading++;
            try { SceneBuilder(name); }
            finally { loading--; }
            FlushAwake();
        }

        internal static void RequestScene(string name) => pendingScene = name;

        public static void Frame()
        {
            frameCount++;
            // Every frame counts as one sixtieth of a second times the time scale, where Unity
            // measures the real frame time.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            StartNew();
            // FixedUpdate runs exactly once per frame here and not at all at time scale zero,
            // while Unity runs it as many times per frame as fixed steps have passed.
            if (Time.timeScale > 0) foreach (var mb in Live()) if (mb.started) Send(mb, "FixedUpdate");
            foreach (var mb in Live()) if (mb.started) Send(mb, "Update");
            StepCoroutines();
            StepInvokes();
            GUI.Begin(Tap);
            foreach (var mb in Live()) if (mb.started) Send(mb, "OnGUI");
            GuiTexts = GUI.drawn;
            Tap = null;
            Keys.Clear(); Touches.Clear(); MouseDown = false;
            EndOfFrame();
        }

        // Unity runs a script's Start before any input of the frame reaches it.
        public static void StartNew()
        {
            foreach (var mb in Live()) if (!mb.started) { mb.started = true; Send(mb, "Start"); }
        }

        public static void Quit()
        {
            foreach (var mb in Live()) Send(mb, "OnApplicationQuit");
        }

        public static void Collide(GameObject a, GameObject b)
        {
            var point = (a.transform.position + b.transform.position) / 2;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                var collision = new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = point } } };
                // Both objects get OnCollisionEnter with a single contact at the midpoint of their
                // positions, whatever their colliders or rigidbodies; Unity sends it only from a
                // physics contact.
                if (self && self.activeInHierarchy)
                    foreach (var mb in self.components.OfType<MonoBehaviour>().ToList()) Send(mb, "OnCollisionEnter", collision);
            }
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (var mb in Live()) Send(mb, "OnApplicationPause", paused);
        }

        static List<MonoBehaviour> Live() =>
            Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m && m.enabled).ToList();

        static GameObject Root(GameObject g) => g.transform.parent ? Root(g.transform.parent.gameObject) : g;

        internal static bool Send(MonoBehaviour mb, string message, object arg = null)
        {
            var type = mb.GetType();
            if (!methods.TryGetValue((type, message), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == message && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, message)] = m;
            }
            if (m == null || !mb) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Error(ex.InnerException); }
            return true;
        }

        internal static void Error(Exception ex)
        {
            // An error with the same type and message is printed only once per scene, where Unity
            // logs every exception.
            string text = ex.GetType().Name + ": " + ex.Message;
            // Printed once a scene, as a collapsed console shows it.
            if (errors.Add(text)) Print(text);
        }

        internal static void Added(MonoBehaviour mb)
        {
            if (detached) return;
            if (loading > 0) pendingAwake.Add(mb);
            else if (mb.gameObject.activeInHierarchy) Wake(mb);
        }

        internal static void FlushAwake()
        {
            var list = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (var mb in list) if (mb && mb.gameObject.activeInHierarchy && !mb.awoken) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabled) Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            var list = Hierarchy(go).Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in list)
            {
                if (active && !mb.awoken) { if (loading > 0) pendingAwake.Add(mb); else Wake(mb); }
                else if (active) Send(mb, "OnEnable");
                else { Send(mb, "OnDisable"); coroutines.RemoveAll(c => c.owner == mb); }
            }
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Hierarchy(c.gameObject)));

        static void Kill(GameObject go)
        {
            if (!go) return;
            foreach (var g in Hierarchy(go).ToList())
            {
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (g.activeInHierarchy && mb.awoken) Send(mb, "OnDisable");
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                foreach (var c in g.components) c.destroyed = true;
                g.destroyed = true;
            }
            go.transform.parent = null;
        }

        static void EndOfFrame()
        {
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in queue)
            {
                if (o is GameObject g) Kill(g);
                else if (o is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else o.destroyed = true;
            }
            objects.RemoveAll(g => !g);
            coroutines.RemoveAll(c => !c.owner);
            invokes.RemoveAll(i => !i.owner);
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (Advance(c)) coroutines.Add(c);
            return c;
        }

        static bool Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception ex) { Error(ex); return false; }
            c.wait = c.routine.Current;
            c.frame = frameCount;
            if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
            return true;
        }

        static void StepCoroutines()
        {
            foreach (var c in coroutines.ToList())
            {
                if (!coroutines.Contains(c)) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (c.frame >= frameCount) continue;
                bool ready;
                try { ready = c.wait is WaitForSeconds ? Time.time >= c.until : c.wait is WaitUntil u ? u.predicate() : c.wait is Coroutine d ? !coroutines.Contains(d) : true; }
                catch (Exception ex) { Error(ex); coroutines.Remove(c); continue; }
                if (ready && !Advance(c)) coroutines.Remove(c);
            }
        }

        static void StepInvokes()
        {
            foreach (var i in invokes.ToList())
                for (int n = 0; n < 10 && i.owner && i.owner.gameObject.activeInHierarchy && Time.time >= i.next; n++)
                {
                    Send(i.owner, i.method);
                    i.next += i.rate;
                }
        }
    }
}

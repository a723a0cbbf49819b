// A plain stand-in for the Unity engine, not the engine: its frame loop, time, input, GUI labels
// and scene loading, as far as the scripts in src/ and the example call them. Engine itself is
// the stand-in's own handle for the example, which does the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invoke { public MonoBehaviour owner; public string method; public float next, rate; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static int frame;
        internal static bool loading;
        internal static readonly List<(GameObject go, float time)> destroys = new List<(GameObject, float)>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Keeps an object out of the running scene, for Instantiate to copy.
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            return go;
        }

        // One frame, in Unity's order. Objects made during a frame first run in the next.
        public static void Frame()
        {
            frame++;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.born < frame).ToList();
            foreach (var b in live) Run(b, "Start", true);
            foreach (var b in live) Run(b, "FixedUpdate");
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody2D>()).ToList())
                body.Step(Time.deltaTime);
            foreach (var b in live) Run(b, "Update");
            foreach (var r in routines.Where(r => r.frame < frame).ToList()) Resume(r);
            foreach (var i in invokes.ToList())
            {
                if (i.owner.dead) invokes.Remove(i);
                else if (i.owner.gameObject.activeInHierarchy)
                    for (; i.next <= Time.time; i.next += i.rate) Call(i.owner, i.method);
            }
            Flush();
        }

        static void Run(MonoBehaviour b, string method, bool start = false)
        {
            if (b.dead || !b.gameObject.activeInHierarchy || (start && b.started)) return;
            if (start) b.started = true;
            Call(b, method);
        }

        // Destroys what is due by now.
        public static void Flush()
        {
            var due = destroys.FindAll(d => d.time <= Time.time);
            destroys.RemoveAll(d => d.time <= Time.time);
            foreach (var d in due) Kill(d.go);
        }

        // Sends a message to the scripts on an active object, as a click or contact does.
        public static void Send(GameObject go, string method, params object[] args)
        {
            foreach (var b in go.GetComponents<MonoBehaviour>())
                if (!b.dead && go.activeInHierarchy) Call(b, method, args);
        }

        // Calls a lifecycle or message method found by name; an exception is printed, as Unity logs
        // it, and a method that returns IEnumerator runs as a coroutine.
        internal static void Call(Component c, string method, params object[] args)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try
            {
                if (m.Invoke(c, args) is IEnumerator routine) StartCoroutine((MonoBehaviour)c, routine);
            }
            catch (TargetInvocationException e) { Log(e.InnerException, c, method); }
        }

        static void Log(Exception e, Component c, string method)
            => Console.WriteLine($"{e.GetType().Name}: {e.Message} ({c.GetType().Name}.{method} on {c.name})");

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = (owner, routine, frame);
            routines.Add(r);
            Resume(r);
        }

        static void Resume((MonoBehaviour owner, IEnumerator routine, int frame) r)
        {
            bool more = false;
            try { more = !r.owner.dead && r.owner.gameObject.activeInHierarchy && r.routine.MoveNext(); }
            catch (Exception e) { Log(e, r.owner, "coroutine"); }
            if (!more) routines.Remove(r);
        }

        internal static IEnumerable<MonoBehaviour> Scripts(GameObject go, bool activeOnly)
            => go.transform.Tree().Select(t => t.gameObject).Where(g => !activeOnly || g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.awoken);

        // Awake for each script that has not woken, on this object and its children that are now active.
        internal static void Awaken(GameObject go)
        {
            foreach (var t in go.transform.Tree().Where(t => t.gameObject.activeInHierarchy).ToList())
                foreach (var b in t.gameObject.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var b in Scripts(go, true).ToList()) Call(b, "OnDisable");
            var scripts = Scripts(go, false).ToList();
            foreach (var b in scripts) Call(b, "OnDestroy");
            foreach (var t in go.transform.Tree().ToList()) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
            go.transform.parent = null;
        }

        // Copies an object: name + "(Clone)", tag, active state and each component with its fields;
        // fields that refer to the original or its components then refer to the copy's.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.parent = parent;
            var map = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
            foreach (var c in original.components.Where(c => !(c is Transform))) map[c] = c.Copy(copy);
            foreach (var c in copy.components)
                for (var type = c.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mine)) f.SetValue(c, mine);
            if (!loading && copy.activeInHierarchy) Awaken(copy);
            return copy;
        }

        // Destroys the scene, then builds the next one; static fields live on, as in Unity.
        internal static void Load(Action build)
        {
            foreach (var go in objects.Where(o => o.transform.parent is null).ToList()) Kill(go);
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var go in objects.ToList()) Awaken(go);
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time => Engine.frame * deltaTime;
    }

    // Holds what the example sets for each axis and button.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetButton(string buttonName) => buttons.TryGetValue(buttonName, out var v) && v;
    }

    public class GUISkin { public Font font; }

    // Records each label for the example to print.
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static readonly List<(Rect position, string text)> labels = new List<(Rect, string)>();
        public static void Label(Rect position, string text) => labels.Add((position, text));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes' builders, by build index, as the example registers them.
        public static readonly List<Action> scenes = new List<Action>();
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(scenes[sceneBuildIndex]);
    }
}

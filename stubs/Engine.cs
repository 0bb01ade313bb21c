// Plain stand-in for the Unity engine's player loop, for the host (the example or a test): it wakes
// the objects that the host built, runs frames, coroutines, triggers and animation events, and
// clears the scene. It is not part of the engine's own surface.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> all = new List<Component>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        /// <summary>Callbacks for the next frame, such as an ad's result when the ad closes.</summary>
        internal static List<Action> nextFrame = new List<Action>();
        internal static bool started;
        /// <summary>Set by Application.Quit; Run stops there.</summary>
        public static bool quit;
        static double now;
        static int frame;
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Empties the scene, so that a test can build it again.</summary>
        public static void Clear()
        {
            objects.Clear(); all.Clear(); routines.Clear(); toDestroy.Clear(); touching.Clear(); nextFrame.Clear();
            started = quit = false;
            now = 0;
            frame = 0;
        }

        /// <summary>Runs frames of the given length for a span of time, or until Application.Quit.</summary>
        public static void Run(float seconds, float frameLength = 1f / 60)
        {
            for (float t = 0; t < seconds - 1e-4f && !quit; t += frameLength) Frame(frameLength);
        }

        /// <summary>One frame: the callbacks due, Start, trigger checks, Update, coroutines, OnGUI, then the frame's Destroys.</summary>
        public static void Frame(float length)
        {
            if (!started)
            {
                started = true;
                foreach (Component c in all.ToArray()) if (c.owner.activeInHierarchy) Wake(c);
            }
            frame++;
            now += length;
            Time.deltaTime = Time.unscaledDeltaTime = length;
            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in due) a();
            foreach (Component c in all.ToArray())
                if (c is Behaviour b && b.awoken && !b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            Triggers();
            foreach (Component c in all.ToArray()) if (c is Behaviour b && b.started && Live(b)) Call(b, "Update");
            foreach (Coroutine r in routines.ToArray())
                if (!r.dead && frame > r.frame && now >= r.resumeAt - 1e-6) Step(r);
            routines.RemoveAll(r => r.dead);
            foreach (Component c in all.ToArray()) if (c is Behaviour b && b.started && Live(b)) Call(b, "OnGUI");
            foreach (GameObject g in toDestroy.ToArray()) Remove(g);
            toDestroy.Clear();
        }

        static bool Live(Behaviour b) { return b.enabled && !b.destroyed && b.owner.activeInHierarchy; }

        internal static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake");
        }

        internal static void WakeTree(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray()) Wake(c);
            foreach (Transform child in g.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        internal static void StopInactive()
        {
            foreach (Coroutine r in routines) if (!r.owner.owner.activeInHierarchy) r.dead = true;
        }

        internal static void Step(Coroutine r)
        {
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { r.dead = true; return; }
            r.frame = frame;
            r.resumeAt = r.routine.Current is WaitForSeconds w ? now + w.seconds : now;
        }

        /// <summary>Messages are found by name whatever their access; an exception is logged and the frame goes on.</summary>
        internal static void Call(Component c, string name, object arg = null)
        {
            if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType) m = t.GetMethod(name, Declared);
                methods[(c.GetType(), name)] = m;
            }
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        /// <summary>Sends a message to every script on the object.</summary>
        internal static void Send(GameObject g, string name, object arg)
        {
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Call(c, name, arg);
        }

        /// <summary>
        /// Physics stand-in: boxes are the world position plus or minus lossy scale x size / 2, rotation
        /// ignored; two enabled boxes that begin to overlap send OnTriggerEnter to both objects.
        /// </summary>
        static void Triggers()
        {
            var boxes = all.OfType<BoxCollider>().Where(b => b.enabled && !b.destroyed && b.owner.activeInHierarchy).Select(b =>
            {
                Vector3 c = b.transform.position, s = Vector3.Scale(b.transform.lossyScale, b.size);
                Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
                return (box: b, min: c - half, max: c + half);
            }).OrderBy(x => x.min.z).ToArray();
            var overlapping = new HashSet<(BoxCollider, BoxCollider)>();
            var entering = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length && boxes[j].min.z <= boxes[i].max.z; j++)
                {
                    var a = boxes[i]; var b = boxes[j];
                    if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y) continue;
                    overlapping.Add((a.box, b.box));
                    overlapping.Add((b.box, a.box));
                    if (!touching.Contains((a.box, b.box))) entering.Add((a.box, b.box));
                }
            touching = overlapping;
            foreach (var (a, b) in entering)
            {
                Send(a.owner, "OnTriggerEnter", b);
                Send(b.owner, "OnTriggerEnter", a);
            }
        }

        /// <summary>Copies the object, its children and its components with their field values, and wakes it.</summary>
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(source);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            copy.SetActive(source.activeSelf);
            return copy;
        }

        static GameObject Copy(GameObject source)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.active = false;
            foreach (Component c in source.components)
            {
                Component n = copy.AddComponent(c.GetType());
                for (Type t = c.GetType(); t != (c is Transform ? typeof(Transform) : typeof(Component)); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Declared)) f.SetValue(n, f.GetValue(c));
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = Copy(child.gameObject);
                childCopy.transform.p = copy.transform;
                copy.transform.children.Add(childCopy.transform);
                childCopy.active = child.gameObject.activeSelf;
            }
            return copy;
        }

        static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            if (g.transform.p != null) g.transform.p.children.Remove(g.transform);
            RemoveTree(g);
        }

        static void RemoveTree(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components) { c.destroyed = true; all.Remove(c); }
            foreach (Coroutine r in routines) if (r.owner.owner == g) r.dead = true;
            foreach (Transform child in g.transform.children) RemoveTree(child.gameObject);
        }
    }
}

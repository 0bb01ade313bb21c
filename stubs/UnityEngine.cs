// Plain stand-in for the Unity engine: only the members that src/ and the example call, written
// from those callers. The engine itself cannot run here; Engine (Engine.cs) is its frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Only a GameObject original works here. Any other object gives a null source and a
        /// NullReferenceException, whereas Unity also clones a component's whole GameObject and
        /// returns the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            return (T)(Object)Engine.Clone(source, source.transform.position, source.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Engine.Clone(original as GameObject, position, rotation);
        }

        /// <summary>Takes effect at the end of the frame, as in the engine.</summary>
        public static void Destroy(Object obj)
        {
            // A component passed here throws InvalidCastException in this stub, whereas Unity's
            // Destroy removes just that component.
            Engine.toDestroy.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.p == null || transform.p.gameObject.activeInHierarchy); } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            if (c is Transform t)
            {
                // A RectTransform takes the plain Transform's place, with its links and values.
                if (transform != null)
                {
                    t.p = transform.p; t.children = transform.children;
                    t.localPosition = transform.localPosition; t.localRotation = transform.localRotation; t.localScale = transform.localScale;
                    if (t.p != null) t.p.children[t.p.children.IndexOf(transform)] = t;
                    foreach (Transform child in t.children) child.p = t;
                    components.Remove(transform);
                    Engine.all.Remove(transform);
                }
                transform = t;
            }
            components.Add(c);
            Engine.all.Add(c);
            if (Engine.started && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Also searches inactive children and an inactive owner. Unity's GetComponentInChildren
        /// without includeInactive returns components only on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            if (value && Engine.started) Engine.WakeTree(this);
            if (!value) Engine.StopInactive();
        }

        /// <summary>An active object of that name; objects under an inactive holder are not found.</summary>
        public static GameObject Find(string name)
        {
            // A name containing '/' is compared whole here, whereas Unity's GameObject.Find treats
            // it as a path through the hierarchy.
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs to the first yield at once.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.routines) if (c.routine == routine) c.dead = true;
        }

        public void StopCoroutine(Coroutine routine) { routine.dead = true; }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
        internal bool dead;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform p;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Vector3 lossyScale { get { return p == null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return p == null ? localPosition : p.position + p.rotation * Vector3.Scale(p.lossyScale, localPosition); }
            set { localPosition = p == null ? value : Vector3.Divide(Quaternion.Inverse(p.rotation) * (value - p.position), p.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return p == null ? localRotation : p.rotation * localRotation; }
            set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
        }

        public Transform parent { get { return p; } set { SetParent(value); } }
        public Transform root { get { return p == null ? this : p.root; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        /// <summary>Keeps the world position, rotation and scale, as the engine does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (p != null) p.children.Remove(this);
            p = newParent;
            if (p != null) p.children.Add(this);
            position = pos;
            rotation = rot;
            localScale = p == null ? scale : Vector3.Divide(scale, p.lossyScale);
        }

        /// <summary>
        /// Matches only a direct child's exact name. Unity's Transform.Find also takes a
        /// slash-separated path that goes down several levels.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

        /// <summary>Turns by Euler degrees about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    /// <summary>
    /// The camera argument is ignored for every camera, whereas Unity projects the point through a
    /// camera when one is given.
    /// </summary>
    public static class RectTransformUtility
    {
        /// <summary>A camera outside the scene, as FixedJoystick's, sees an overlay canvas: the point's own x and y.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return new Vector2(worldPoint.x, worldPoint.y); }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active Camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class AudioListener : Behaviour { }

    public class AudioClip : Object { }

    /// <summary>Keeps the clips that it played, so what a player would hear can be read.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
        /// <summary>Nothing goes on sounding in the stand-in, so there is nothing to stop.</summary>
        public void Stop() { }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
    }

    public class AnimationClip : Object
    {
        internal List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
            events.Sort((a, b) => a.time.CompareTo(b.time));
        }
    }

    public class Animator : Behaviour
    {
        public bool applyRootMotion;
        public List<AnimationClip> clips = new List<AnimationClip>();
        /// <summary>The state last played.</summary>
        public string state;
        AnimationClip playing;
        float time;
        int nextEvent;

        /// <summary>Restarts the state's clip; events of an earlier Play that have not come are dropped.</summary>
        public void Play(string stateName)
        {
            state = stateName;
            playing = clips.FirstOrDefault(c => c.name == stateName);
            time = 0;
            nextEvent = 0;
        }

        void Update()
        {
            if (playing == null) return;
            time += Time.deltaTime;
            AnimationClip clip = playing;
            while (clip == playing && nextEvent < clip.events.Count && clip.events[nextEvent].time <= time)
            {
                AnimationEvent e = clip.events[nextEvent++];
                Engine.Send(gameObject, e.functionName, e.stringParameter);
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
        Material own;

        /// <summary>As in the engine, the first read gives this renderer its own copy of the shared material.</summary>
        public Material material { get { return own ?? (own = new Material { color = sharedMaterial.color }); } }
    }

    public static class Time
    {
        /// <summary>
        /// These are plain settable fields here. In Unity both are read-only properties that the
        /// engine updates each frame.
        /// </summary>
        public static float deltaTime;
        public static float unscaledDeltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>The save folder: under the user's home by default; a test points it elsewhere.</summary>
        public static string persistentDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Tunnel");

        /// <summary>Ends the frame loop.</summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

        /// <summary>Both bounds are included.</summary>
        public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            float h = Range(hueMin, hueMax) * 6f, s = Range(saturationMin, saturationMax), v = Range(valueMin, valueMax);
            int sector = (int)Math.Floor(h) % 6;
            float f = h - (float)Math.Floor(h);
            float lo = v * (1 - s), down = v * (1 - s * f), rise = v * (1 - s * (1 - f));
            switch (sector)
            {
                case 0: return new Color(v, rise, lo);
                case 1: return new Color(down, v, lo);
                case 2: return new Color(lo, v, rise);
                case 3: return new Color(lo, down, v);
                case 4: return new Color(rise, lo, v);
                default: return new Color(v, lo, down);
            }
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

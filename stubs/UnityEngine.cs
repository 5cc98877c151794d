// Stand-in for the Unity engine (UnityEngine): the objects, components, math and services that the
// game's scripts call, and the engine's own part that runs them (the Engine class: a player loop with
// lifecycle messages, Invoke, coroutines, SendMessage, Destroy, scene loads and PlayerPrefs).
// Written from the scripts' calls; nothing is drawn, simulated by physics or played aloud.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !IsNull(o);
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives the bare name; Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));
        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).transform.root.gameObject.keep = true;

        public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
        internal Object ShallowCopy() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // A destroyed object is ignored silently here; in Unity, calling SetActive on a
            // destroyed object throws MissingReferenceException.
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) Engine.Wake(b);
            return c;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            int received = 0;
            if (activeInHierarchy)
                foreach (var c in components.ToArray())
                    if (c is MonoBehaviour m && Engine.Call(m, methodName, value)) received++;
            if (received == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// Any tag string is accepted and an unknown one gives null; Unity throws for a tag that is
        /// not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == (object)this);

        /// <summary>
        /// Runs even when the object is inactive; Unity refuses to start a coroutine on an inactive
        /// object and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Resume(c);
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.Find(GetType(), methodName, 0).Invoke(this, null));

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float waitUntil;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The engine's own part: the player loop, scene loads and the objects of the running game.</summary>
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> levels = new List<string>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static string levelToLoad;
        static float fixedTime;

        internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

        /// <summary>Registers the builder of a level: the stand-in for its scene file, in build order.</summary>
        public static void Scene(string name, Action build)
        {
            scenes[name] = build;
            LevelIndex(name);
        }

        internal static int LevelIndex(string name)
        {
            if (!levels.Contains(name)) levels.Add(name);
            return levels.IndexOf(name);
        }
        internal static string LevelName(int index) => levels[index];

        /// <summary>Ends the running game: every object, invoke, coroutine, scene, pref and input state goes.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) Mark(g);
            objects.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear();
            scenes.Clear(); levels.Clear(); levelToLoad = null; fixedTime = 0;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Application.loadedLevelName = ""; Application.loadedLevel = 0;
            PlayerPrefs.DeleteAll(); Input.Clear(); Input.mousePosition = Vector3.zero;
            Social.Reset(); Random.InitState(Environment.TickCount);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToArray();

        /// <summary>Runs whole frames of frameTime seconds each.</summary>
        public static void Step(int frames = 1)
        {
            for (int f = 0; f < frames; f++) Frame();
        }

        /// <summary>Runs the frames that fill these seconds of real time.</summary>
        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / frameTime - 0.001f));

        /// <summary>
        /// Calls Start, FixedUpdate, Update, the due invokes, the coroutines and OnGUI. Unlike
        /// Unity, it never calls LateUpdate, and OnGUI runs once per frame rather than once per GUI
        /// event.
        /// </summary>
        static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Running()) if (!b.started) { b.started = true; Call(b, "Start", null); }
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
                foreach (var b in Running()) Call(b, "FixedUpdate", null);
            foreach (var b in Running()) Call(b, "Update", null);
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
                if (!i.owner.destroyed) Call(i.owner, i.method, null);
            }
            foreach (var c in coroutines.ToArray())
                if (c.waitFor == null ? c.waitUntil <= Time.time : c.waitFor.done) Resume(c);
            foreach (var b in Running()) Call(b, "OnGUI", null);
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            if (levelToLoad != null) Load();
            Input.Clear();
        }

        static Behaviour[] Running() => Live()
            .SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.awoken && b.enabled && !b.destroyed).ToArray();

        static void Load()
        {
            string name = levelToLoad;
            levelToLoad = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) Remove(g);
            coroutines.RemoveAll(c => c.owner.destroyed);
            Application.loadedLevelName = name;
            Application.loadedLevel = LevelIndex(name);
            Debug.Log("Loaded level " + name);
            // A name with no registered builder still loads, as an empty level that clears every
            // object not kept; Unity refuses a level that is not in the build settings and logs an
            // error.
            if (scenes.TryGetValue(name, out var build)) build();
            foreach (var g in objects.Where(g => g.keep && !g.destroyed).ToArray())
                foreach (var t in g.GetComponentsInChildren<MonoBehaviour>())
                    Call(t, "OnLevelWasLoaded", Application.loadedLevel);
        }

        /// <summary>
        /// Objects leave without OnDestroy: only OnDisable is sent, whereas Unity also calls
        /// OnDestroy on each script of a destroyed object.
        /// </summary>
        internal static void Remove(Object obj)
        {
            if (obj == null) return;
            var go = obj as GameObject;
            if (go != null && go.activeInHierarchy)
                foreach (var b in go.GetComponentsInChildren<Behaviour>()) if (b.enabled && b.awoken) Call(b, "OnDisable", null);
            if (go != null) { go.transform.SetParent(null, false); Mark(go); }
            else if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            invokes.RemoveAll(i => i.owner.destroyed);
            coroutines.RemoveAll(co => co.owner.destroyed);
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children.ToArray()) Mark(child.gameObject);
            objects.Remove(go);
        }

        internal static void Activate(GameObject go, bool on)
        {
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b && !b.destroyed)
                {
                    if (on) Wake(b);
                    else if (b.enabled) Call(b, "OnDisable", null);
                }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
            if (!on) coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = m;
        }

        /// <summary>Sends a message to one script as the engine does: by name, public or private, with the
        /// value where the method takes one; an exception is logged and the game goes on.</summary>
        internal static bool Call(Behaviour target, string name, object value)
        {
            var m = value != null ? Find(target.GetType(), name, 1) : null;
            bool withValue = m != null;
            m ??= Find(target.GetType(), name, 0);
            if (m == null) return false;
            try
            {
                var result = m.Invoke(target, withValue ? new[] { value } : null);
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + name);
            }
            return true;
        }

        internal static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + c.owner.GetType().Name); more = false; }
            if (!more) { c.done = true; coroutines.Remove(c); return; }
            c.waitFor = c.routine.Current as Coroutine;
            // A yield of null waits a ten-thousandth of a second of game time, so with
            // Time.timeScale at 0 such a coroutine never resumes, while Unity resumes it every
            // frame.
            c.waitUntil = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0.0001f);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (source.activeSelf) copy.SetActive(true);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                // This is a shallow copy: arrays, lists and other reference fields that are not
                // Unity objects stay shared between the original and the clone, whereas Unity's
                // Instantiate gives the clone its own copies of serialized ones.
                var cc = (Component)c.ShallowCopy();
                cc.gameObject = copy;
                if (cc is Behaviour b) { b.awoken = false; b.started = false; }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
            {
                var cg = CloneTree(child.gameObject, map);
                cg.transform.SetParent(copy.transform, false);
                if (child.gameObject.activeSelf) cg.SetActive(true);
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 p = position; Quaternion r = rotation;
            bool was = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
            if (was != gameObject.activeInHierarchy) Engine.Activate(gameObject, !was);
        }
        public Transform root => parent == null ? this : parent.root;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Matches direct children by exact name only; Unity's lookup by name also accepts a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

        internal new T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            if (includeInactive || gameObject.activeInHierarchy)
            {
                found.AddRange(gameObject.components.OfType<T>());
                foreach (var c in children) found.AddRange(c.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent == null ? local : parent.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parent != null) p = parent.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 target)
        {
            if (target != position) rotation = Quaternion.LookRotation(target - position, Vector3.up);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public void Normalize()
        {
            float m = magnitude;
            if (m > 1e-5f) { x /= m; y /= m; } else { x = 0; y = 0; }
        }
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * Mathf.Deg2Rad / 2;
            var n = axis.normalized * (float)Math.Sin(half);
            return new Quaternion(n.x, n.y, n.z, (float)Math.Cos(half));
        }
        // Unity turns about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public static Quaternion EulerAngles(Vector3 e) => Euler(e * Mathf.Rad2Deg);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public Vector3 eulerAngles
        {
            get
            {
                float m12 = 2 * (y * z - x * w), m02 = 2 * (x * z + y * w), m22 = 1 - 2 * (x * x + y * y);
                float m10 = 2 * (x * y + z * w), m11 = 1 - 2 * (x * x + z * z), m20 = 2 * (x * z - y * w), m00 = 1 - 2 * (y * y + z * z);
                double ex = Math.Asin(Math.Clamp(-m12, -1, 1)), ey, ez;
                if (Math.Abs(m12) < 0.9999f) { ey = Math.Atan2(m02, m22); ez = Math.Atan2(m10, m11); }
                else { ey = Math.Atan2(-m20, m00); ez = 0; }
                float Deg(double r) => (float)((r * Mathf.Rad2Deg % 360 + 360) % 360);
                return new Vector3(Deg(ex), Deg(ey), Deg(ez));
            }
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            var f = forward.normalized;
            var r = Vector3.Cross(upwards, f).normalized;
            if (r.magnitude < 1e-5f) r = Vector3.right;
            var u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            Quaternion q;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            else if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                q = new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            else if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                q = new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
                q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
            }
            return q;
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int i) => Math.Abs(i);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Clamp01(float f) => Math.Clamp(f, 0f, 1f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        /// <summary>
        /// Never returns max, as NextDouble stays below 1; Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.magnitude > 1);
                return v;
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Always Android, whatever machine runs it; in Unity this reports the actual platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
        public static void LoadLevel(int index) => Engine.levelToLoad = Engine.LevelName(index);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and lost when the process ends; Unity writes PlayerPrefs to storage
        /// so they last between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public enum KeyCode { None, Space = 32, A = 97 }

    /// <summary>The input of the current frame, set by the engine's part before a frame and cleared after it.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> downs = new HashSet<int>(), ups = new HashSet<int>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => downs.Contains(button);
        public static bool GetMouseButtonUp(int button) => ups.Contains(button);
        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void PressMouse(int button, Vector3 at) { downs.Add(button); mousePosition = at; }
        public static void ReleaseMouse(int button, Vector3 at) { ups.Add(button); mousePosition = at; }
        internal static void Clear() { keys.Clear(); downs.Clear(); ups.Clear(); }
    }

    public struct Resolution { public int width, height; }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 that nothing changes; Unity reports the real screen size.
        /// </summary>
        public static int width = 1280, height = 720;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    /// <summary>The device's movie player: it logs the movie it would play.</summary>
    public static class Handheld
    {
        /// <summary>
        /// Only logs the path; on a handheld, Unity plays the movie full screen before the game
        /// goes on.
        /// </summary>
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) =>
            Debug.Log("Playing movie " + path);
    }

    /// <summary>
    /// Unity's FindObjectsOfTypeAll also returns assets and prefabs, such as what Load gives; here
    /// only objects of the running game are searched, so Load's placeholders never show up.
    /// </summary>
    public static class Resources
    {
        /// <summary>The prefab art is not here: a blank placeholder named after the path, an asset out of
        /// the scene and active as a prefab is, so its instances are active.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Never null, and the type asked for is ignored; Unity returns null when no asset of
            // that type sits at the path.
            var placeholder = new GameObject(path);
            Engine.objects.Remove(placeholder);
            return placeholder;
        }

        /// <summary>The scripts of every object of the running game, inactive ones too.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            Engine.objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    // Components with the effects the scripts rely on.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool updateRotation = true;
        public Vector3 destination { get; set; }
        bool hasDestination;
        public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }
        /// <summary>
        /// Heads straight for the destination at a constant speed, with no navigation mesh,
        /// obstacles, acceleration or stopping distance, unlike Unity's agent, which follows a path
        /// over the baked mesh.
        /// </summary>
        void Update()
        {
            if (!hasDestination) return;
            var next = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            if (updateRotation && next != transform.position) transform.LookAt(new Vector3(next.x, transform.position.y, next.z));
            transform.position = next;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        /// <summary>The state last played and the parameters last set.</summary>
        public string state;
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// A trigger stays set until something clears it; in Unity the state machine resets a
        /// trigger once a transition uses it. No states or transitions run here.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true from then on; in Unity it turns false when the clip ends.
        /// </summary>
        public bool Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip is one second long here; Unity gives the clip's real duration.
        /// </summary>
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float time, volume = 1, minDistance = 1, maxDistance = 500;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop; in Unity it turns false when a clip that does not loop
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; Debug.Log("Playing " + clip?.name + " on " + name); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Debug.Log("Playing once " + clip?.name + " on " + name);
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Adds the force to velocity as it is, without mass or time step, and velocity never moves
        /// the object; Unity's physics integrates the force over the fixed step and moves the body.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force;
    }

    /// <summary>
    /// Colliders here never touch: no OnCollisionEnter or OnTriggerEnter message is sent, as
    /// Unity's physics would send.
    /// </summary>
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject gameObject) => this.gameObject = gameObject;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    // Social, the sign-in and leaderboard service of the platform: it signs in a local player, logs each
    // call and keeps the scores and achievement progress reported.
    namespace SocialPlatforms
    {
        public interface ISocialPlatform { }
        public interface ILocalUser
        {
            void Authenticate(Action<bool> callback);
            bool authenticated { get; }
        }
    }

    public static class Social
    {
        class LocalUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated { get; set; }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("Social: local player signed in");
                callback(true);
            }
        }

        /// <summary>
        /// Setting Active changes nothing here: localUser and the report methods stay the built-in
        /// local ones, while Unity's Social forwards every call to the active platform.
        /// </summary>
        public static SocialPlatforms.ISocialPlatform Active;
        public static SocialPlatforms.ILocalUser localUser { get; private set; } = new LocalUser();
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        public static int leaderboardShown, achievementsShown;

        internal static void Reset()
        {
            Active = null; localUser = new LocalUser();
            scores.Clear(); achievements.Clear(); leaderboardShown = achievementsShown = 0;
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Social: score " + score + " to " + board);
            scores[board] = score;
            callback(true);
        }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social: achievement " + achievementID + " at " + progress);
            achievements[achievementID] = progress;
            callback(true);
        }
        public static void ShowLeaderboardUI() { leaderboardShown++; Debug.Log("Social: leaderboard shown"); }
        public static void ShowAchievementsUI() { achievementsShown++; Debug.Log("Social: achievements shown"); }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAs : Attribute
    {
        public FormerlySerializedAs(string oldName) { }
    }
}

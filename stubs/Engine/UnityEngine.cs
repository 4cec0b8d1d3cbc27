// Stand-in for the Unity engine's core (UnityEngine): Object, GameObject, Component, Transform, MonoBehaviour
// and the frame loop (EngineLoop) that calls the lifecycle methods, coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => ReferenceEquals(this, o) || o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Unity writes the full type name with its namespace, such as "Player
        /// (UnityEngine.GameObject)". This stub writes only the short type name.
        /// </summary>
        public override string ToString() => $"{name} ({GetType().Name})";

        public static T Instantiate<T>(T original) where T : Object => Clone.Make(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone.Make(original, parent, false, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone.Make(original, null, false, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Clone.Make(original, parent, false, (position, rotation));

        /// <summary>Destroyed at the end of the current frame (or after t seconds).</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj) EngineLoop.destroyTimers.Add((obj, Time.time + t));
        }
        public static void DestroyImmediate(Object obj) => EngineLoop.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => EngineLoop.FindAll(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.FindAll(typeof(T)).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, isAsset, dontDestroy;
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components) : this(name, false, components) { }

        private GameObject(string name, bool asset, Type[] types)
        {
            this.name = name;
            isAsset = asset;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            if (!asset) EngineLoop.roots.Add(this);
            foreach (var t in types)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        /// <summary>Stand-in only: an asset object (a prefab). No lifecycle calls, not in the scene, not found by
        /// FindObjectOfType; Instantiate gives live copies. Parent prefab children under it with SetParent.</summary>
        public static GameObject NewPrefab(string name) => new GameObject(name, true, Type.EmptyTypes);
        internal static GameObject NewForClone(string name, bool rect) =>
            new GameObject(name, true, rect ? new[] { typeof(RectTransform) } : Type.EmptyTypes);

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !isAsset && !destroyed && activeInHierarchy;

        public Scene scene => isAsset ? default : new Scene(transform.root.gameObject.dontDestroy ? "DontDestroyOnLoad" : SceneManager.activeName, true);

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = live;
            activeSelfValue = value;
            if (!was && live) EngineLoop.Activate(this);
            else if (was && !live) EngineLoop.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { rc.m_Type0, rc.m_Type1 })
                    if (t != null && !t.IsAbstract && GetComponent(t) == null) AddComponent(t);
            if (type == typeof(RectTransform) && !(transform is RectTransform)) return transform.ReplaceWith(new RectTransform());
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (live && c is MonoBehaviour mb) EngineLoop.Wake(mb);
            return c;
        }

        internal void ReplaceTransform(Transform t) { components[0] = t; transform = t; }

        internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.components.OfType<T>());
            foreach (var child in go.transform.children) Collect(child.gameObject, includeInactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy)
                    foreach (var c in t.gameObject.components) if (c is T found) return found;
            return default;
        }

        /// <summary>Only the cylinder is asked for: its collider is a 1 x 2 x 1 box.</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Unity gives a cylinder primitive a MeshFilter, a MeshRenderer with the default
            // material and a CapsuleCollider. Here it gets only a MeshRenderer, whose material has
            // no shader, and a box collider.
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
            go.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
            return go;
        }
    }

    public enum PrimitiveType { Cylinder }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && gameObject.live && mb.awoken)
                {
                    if (value) EngineLoop.Enable(mb); else EngineLoop.Disable(mb);
                }
            }
        }
        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.live)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) => EngineLoop.invokes.Add(new EngineLoop.Timer(this, methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineLoop.invokes.Add(new EngineLoop.Timer(this, methodName, Time.time + time, repeatRate));
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of IEnumerators (nested ones run as sub-coroutines).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        private float resumeAt;
        private int lastFrame = -1;
        private Coroutine waitFor, waitedBy;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready => !done && lastFrame != Time.frameCount && Time.time >= resumeAt && (waitFor == null || waitFor.done);

        internal void Advance()
        {
            lastFrame = Time.frameCount;
            waitFor = null;
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e.ToString()); more = false; stack.Clear(); }
                if (!more)
                {
                    if (stack.Count > 0) stack.Pop();
                    if (stack.Count == 0) { Finish(); return; }
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested: stack.Push(nested); continue;
                    case WaitForSeconds w: resumeAt = Time.time + w.seconds; return;
                    case Coroutine c when !c.done: waitFor = c; c.waitedBy = this; return;
                    case Coroutine _: continue;
                    // Every other yielded value, null included, simply waits for a later frame.
                    // Unity gives WaitForEndOfFrame, WaitForFixedUpdate and AsyncOperation their
                    // own timing, which this stub does not model.
                    default: return;
                }
            }
        }

        private void Finish()
        {
            done = true;
            owner.coroutines.Remove(this);
            if (waitedBy != null && !waitedBy.done && waitedBy.owner.gameObject.live) waitedBy.Advance();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentValue; set => SetParent(value, true); }
        public Transform root => parentValue == null ? this : parentValue.root;
        public int childCount => children.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here. Unity throws a
        /// UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public void SetSiblingIndex(int index)
        {
            if (parentValue == null) return;
            parentValue.children.Remove(this);
            parentValue.children.Insert(Math.Max(0, Math.Min(index, parentValue.children.Count)), this);
        }

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parentValue == null ? local : parentValue.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentValue != null) p = parentValue.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        private static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
        }
        /// <summary>Moves along the object's own axes (Space.Self).</summary>
        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        public void SetParent(Transform newParent) => SetParent(newParent, true);
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentValue) return;
            var go = gameObject;
            bool was = go.live;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (parentValue != null) parentValue.children.Remove(this);
            else EngineLoop.roots.Remove(go);
            parentValue = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
                if (newParent.gameObject.isAsset) SetAsset(go);
            }
            else if (!go.isAsset) EngineLoop.roots.Add(go);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (!was && go.live) EngineLoop.Activate(go);
            else if (was && !go.live) EngineLoop.Deactivate(go);
        }
        private static void SetAsset(GameObject go)
        {
            go.isAsset = true;
            foreach (var c in go.transform.children) SetAsset(c.gameObject);
        }

        internal Transform ReplaceWith(Transform t)
        {
            t.gameObject = gameObject;
            t.parentValue = parentValue;
            t.children.AddRange(children);
            foreach (var c in children) c.parentValue = t;
            if (parentValue != null) parentValue.children[parentValue.children.IndexOf(this)] = t;
            t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
            gameObject.ReplaceTransform(t);
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100), pivot = new Vector2(0.5f, 0.5f);

        /// <summary>Size = parent's size times the anchor spread, plus sizeDelta; origin at -pivot*size.</summary>
        public Rect rect
        {
            get
            {
                var pr = parentValue is RectTransform p ? p.rect : new Rect(0, 0, Screen.width, Screen.height);
                float w = pr.width * (anchorMax.x - anchorMin.x) + sizeDelta.x, h = pr.height * (anchorMax.y - anchorMin.y) + sizeDelta.y;
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }

        /// <summary>The point in the parent's space the anchors and pivot put anchoredPosition relative to.</summary>
        private Vector2 AnchorReference
        {
            get
            {
                if (!(parentValue is RectTransform p)) return Vector2.zero;
                var pr = p.rect;
                return new Vector2(pr.x + pr.width * (anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x),
                    pr.y + pr.height * (anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y));
            }
        }
        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference;
            set { var r = AnchorReference; localPosition = new Vector3(value.x + r.x, value.y + r.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { var a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
            set { anchoredPosition = value; localPosition = new Vector3(localPosition.x, localPosition.y, value.z); }
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            EngineLoop.Call(so, "Awake");
            EngineLoop.Call(so, "OnEnable");
            return so;
        }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>Stand-in only: the frame loop. Step(dt) runs one frame; Roots lists the live root objects.</summary>
    public static class EngineLoop
    {
        internal sealed class Timer
        {
            public readonly MonoBehaviour target; public readonly string method; public float due; public readonly float repeat;
            public Timer(MonoBehaviour target, string method, float due, float repeat) { this.target = target; this.method = method; this.due = due; this.repeat = repeat; }
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroyTimers = new List<(Object, float)>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

        /// <summary>Runs on each Step after Time advances, before Start/Update (the Dispatcher drains here).</summary>
        public static event Action BeforeUpdate;
        /// <summary>Runs on each Step after Update, coroutines and triggers, before LateUpdate (DOTween advances here).</summary>
        public static event Action AfterUpdate;

        public static IReadOnlyList<GameObject> Roots => roots.ToArray();

        /// <summary>An exception in one subscriber is logged, as the engine logs a script's.</summary>
        static void Raise(Action handlers)
        {
            if (handlers == null) return;
            foreach (Action a in handlers.GetInvocationList())
                try { a(); } catch (Exception ex) { Debug.LogError(ex); }
        }

        public static void Step(float deltaTime)
        {
            Time.frameCount++;
            // Unity caps deltaTime at Time.maximumDeltaTime and scales it by Time.timeScale. Here
            // deltaTime and unscaledDeltaTime both take dt unchanged, so a step of 2 seconds moves
            // time, and every timer, on by the full 2.
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            Time.time += deltaTime;
            Time.unscaledTime += deltaTime;
            Raise(BeforeUpdate);

            var behaviours = LiveBehaviours();
            foreach (var b in behaviours)
                if (!b.started && b.enabled && b.gameObject.live) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours)
                if (b.started && b.enabled && b.gameObject.live) Call(b, "Update");

            foreach (var t in invokes.ToArray())
            {
                if (t.target.destroyed) { invokes.Remove(t); continue; }
                if (Time.time < t.due) continue;
                if (t.repeat < 0) invokes.Remove(t); else t.due += Math.Max(t.repeat, 1e-4f);
                Call(t.target, t.method);
            }
            foreach (var b in behaviours)
                foreach (var c in b.coroutines.ToArray())
                    if (c.Ready && b.gameObject.live) c.Advance();

            Triggers();
            Raise(AfterUpdate);
            foreach (var b in LiveBehaviours())
                if (b.started && b.enabled && b.gameObject.live) Call(b, "LateUpdate");

            foreach (var d in destroyTimers.ToArray())
                if (Time.time >= d.at) { destroyTimers.Remove(d); DestroyNow(d.obj); }
            Array.Copy(Input.mouseButtons, Input.previousMouseButtons, Input.mouseButtons.Length);
        }

        /// <summary>Destroys every object and clears the engine's static state (time, timers, prefs cache, scenes).</summary>
        public static void Reset()
        {
            foreach (var go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); destroyTimers.Clear(); invokes.Clear(); touching.Clear();
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            Input.Reset();
            SceneManager.Reset();
            Resources.cache.Clear();
            PlayerPrefs.data = null;
            QualitySettings.level = 0;
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in roots.ToArray()) if (go.live) list.AddRange(go.GetComponentsInChildren<MonoBehaviour>());
            return list;
        }

        internal static IEnumerable<Component> FindAll(Type type)
        {
            foreach (var go in roots.ToArray())
                if (go.live)
                    foreach (var c in go.GetComponentsInChildren<Component>())
                        if (type.IsInstanceOfType(c)) yield return c;
        }

        internal static IEnumerable<Collider> Colliders() =>
            FindAll(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();

        private static void Triggers()
        {
            var cols = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    // Unity raises trigger events only when at least one of the pair has a
                    // Rigidbody, runs them from the physics step and also sends OnTriggerStay.
                    // Here any overlapping pair of enabled colliders that includes a trigger
                    // counts, the test compares axis-aligned bounds once per frame, and only Enter
                    // and Exit are sent.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds))
                        now.Add((a, b));
                }
            foreach (var p in now)
                if (!touching.Contains(p)) SendTrigger(p, "OnTriggerEnter");
            foreach (var p in touching)
                if (!now.Contains(p) && p.Item1 && p.Item2) SendTrigger(p, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        private static void SendTrigger((Collider a, Collider b) p, string message)
        {
            // Unity sends trigger messages to disabled MonoBehaviours as well. This stub skips any
            // behaviour whose enabled is false.
            foreach (var mb in p.a.gameObject.GetComponents<MonoBehaviour>()) if (mb.enabled) Call(mb, message, p.b);
            foreach (var mb in p.b.gameObject.GetComponents<MonoBehaviour>()) if (mb.enabled) Call(mb, message, p.a);
        }

        /// <summary>Calls a lifecycle method by name (private or public, on any base class); errors are logged.</summary>
        internal static void Call(object target, string name, object arg = null)
        {
            var type = target.GetType();
            var argType = arg?.GetType();
            var key = (type, name, argType);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && (arg == null ? x.GetParameters().Length == 0
                            : x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                var r = m.Invoke(target, arg == null ? null : new[] { arg });
                // Unity runs a message as a coroutine only where it allows one, such as Start or
                // OnTriggerEnter, and not for Awake or Update. Here any called method that returns
                // an IEnumerator is started as a coroutine on its owner, as long as that owner is
                // live.
                if (r is IEnumerator e && target is MonoBehaviour mb && mb.gameObject.live) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException?.ToString()); }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && b.gameObject.live && !b.onEnableCalled && !b.destroyed) Enable(b);
        }
        internal static void Enable(MonoBehaviour b) { b.onEnableCalled = true; Call(b, "OnEnable"); }
        internal static void Disable(MonoBehaviour b)
        {
            if (!b.onEnableCalled) return;
            b.onEnableCalled = false;
            Call(b, "OnDisable");
        }

        /// <summary>Awake (first time) and OnEnable for everything that just became active in the hierarchy.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.live) return;
            foreach (var c in go.components.ToArray()) if (c is MonoBehaviour b && go.live) Wake(b);
            foreach (var child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b) { Disable(b); b.StopAllCoroutines(); }
            foreach (var child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }

        /// <summary>
        /// Passing a Transform here only marks it destroyed, so it compares equal to null while its
        /// object stays. Unity refuses to destroy a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.live) Deactivate(go);
                DestroyTree(go);
                var t = go.transform;
                if (t.parentValue != null) t.parentValue.children.Remove(t);
                roots.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b)
                {
                    Disable(b);
                    b.StopAllCoroutines();
                    if (b.awoken) Call(b, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.destroyed = true;
            }
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            go.destroyed = true;
        }
    }

    /// <summary>Instantiate: copies a hierarchy and its components' serialized fields, remapping inner references.</summary>
    internal static class Clone
    {
        internal static T Make<T>(T original, Transform parent, bool worldStays, (Vector3, Quaternion)? pose) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<object, object>();
            var root = Build(srcGo, map);
            root.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component sc && !(sc is Transform))
                {
                    CopyFields(sc, pair.Value, map);
                    if (sc is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
                }
            Release(root);
            EngineLoop.roots.Add(root);
            var t = root.transform;
            if (parent != null) t.SetParent(parent, worldStays);
            if (pose.HasValue) { t.position = pose.Value.Item1; t.rotation = pose.Value.Item2; }
            EngineLoop.Activate(root);
            return (T)map[original];
        }

        private static GameObject Build(GameObject src, Dictionary<object, object> map)
        {
            var go = GameObject.NewForClone(src.name, src.transform is RectTransform);
            map[src] = go;
            go.layer = src.layer;
            go.activeSelfValue = src.activeSelfValue;
            var t = go.transform;
            map[src.transform] = t;
            foreach (var f in Fields(src.transform.GetType()))
                if (f.FieldType.IsValueType) f.SetValue(t, f.GetValue(src.transform));
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
            {
                var cg = Build(child.gameObject, map);
                cg.transform.parentValue = t;
                t.children.Add(cg.transform);
            }
            return go;
        }

        private static void Release(GameObject go)
        {
            go.isAsset = false;
            foreach (var c in go.transform.children) Release(c.gameObject);
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                        yield return f;
        }

        /// <summary>Serialized fields: values copied, Objects remapped into the copy, arrays and lists copied,
        /// [Serializable] classes deep-copied; anything else keeps the new instance's value.</summary>
        private static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in Fields(src.GetType()))
            {
                var v = f.GetValue(src);
                if (Copy(v, f.FieldType, map, out var nv)) f.SetValue(dst, nv);
            }
        }

        private static bool Copy(object v, Type type, Dictionary<object, object> map, out object result)
        {
            result = v;
            // A null field stays null in the copy. Unity's serializer has no null for a field of a
            // [Serializable] class, so in Unity such a field comes back as a new instance.
            if (v == null || type.IsValueType || v is string) return true;
            if (v is Delegate || v is IList l && l.GetType().GetGenericArguments().Concat(new[] { l.GetType().GetElementType() }).Any(e => e != null && typeof(Delegate).IsAssignableFrom(e))) return false;
            if (v is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { Copy(a.GetValue(i), na.GetType().GetElementType(), map, out var e); na.SetValue(e, i); }
                result = na; return true;
            }
            var vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var e in (IList)v) { Copy(e, vt.GetGenericArguments()[0], map, out var ne); nl.Add(ne); }
                result = nl; return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                var n = Activator.CreateInstance(vt, true);
                CopyFields(v, n, map);
                result = n; return true;
            }
            return false;
        }
    }
}

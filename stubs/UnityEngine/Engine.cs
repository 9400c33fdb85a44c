// Stand-in for the Unity engine: the player loop. It wakes components, runs Start, Update and
// coroutines on a simulated clock, destroys objects and copies them for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<Component> awake = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static bool loading;
        static List<Component> pending = new List<Component>();

        /// <summary>Objects made between BeginLoad and EndLoad wake together at EndLoad, as in a scene load.</summary>
        public static void BeginLoad() { loading = true; }
        public static void EndLoad()
        {
            loading = false;
            List<Component> made = pending;
            pending = new List<Component>();
            foreach (Component c in made)
            {
                if (c.gameObject.activeInHierarchy) Wake(c);
            }
        }

        /// <summary>Runs one frame: Start, Update, coroutines, then the destroys that fall due.</summary>
        public static void Step()
        {
            Time.time += Time.deltaTime;
            foreach (Component c in Components().ToList())
            {
                if (c.destroyed || !awake.Contains(c) || !(c is Behaviour b) || !b.isActiveAndEnabled) continue;
                if (started.Add(c)) Send(c, "Start");
                // Only Start and Update run each frame; LateUpdate and FixedUpdate, which Unity
                // also calls, never run here.
                if (!c.destroyed && b.isActiveAndEnabled) Send(c, "Update");
            }
            foreach (MonoBehaviour m in Components().OfType<MonoBehaviour>().ToList())
            {
                foreach (Coroutine co in m.coroutines.ToList())
                {
                    if (co.Ready()) co.MoveNext();
                }
            }
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (!d.Key.destroyed) Kill(d.Key);
            }
        }

        /// <summary>Runs frames until the given seconds of game time have passed.</summary>
        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end - 1e-4f;) Step();
        }

        /// <summary>The components of the scene's objects; those of prefabs are assets outside the scene.</summary>
        public static IEnumerable<Component> Components()
        {
            return objects.Where(o => !o.transform.root.gameObject.prefab).SelectMany(o => o.components).Where(c => !c.destroyed);
        }

        /// <summary>
        /// Takes an object out of the scene as a prefab asset: it and its children never wake, run or
        /// show, while the copies Instantiate makes of it are scene objects as usual.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            go.transform.SetParent(null, false);
            go.prefab = true;
        }

        public static IEnumerable<GameObject> Objects() { return objects; }

        internal static void Added(Component c)
        {
            if (loading) pending.Add(c);
            else if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToList()) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed) return;
            if (awake.Add(c)) Send(c, "Awake");
            if (!c.destroyed && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static bool IsAwake(Component c) { return awake.Contains(c); }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (loading) return;
            if (nowActive) Wake(go);
            else Sleep(go);
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
            }
        }

        static void Sleep(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour m) m.StopAllCoroutines();
                if (c is Behaviour b && b.enabled && awake.Contains(c)) Send(c, "OnDisable");
            }
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            doomed.Add(new KeyValuePair<Object, float>(obj, time));
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) Kill(child.gameObject);
                if (go.activeInHierarchy) Sleep(go);
                foreach (Component c in go.components.ToList()) Remove(c);
                go.transform.SetParent(null, false);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m) m.StopAllCoroutines();
                if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy && awake.Contains(c)) Send(c, "OnDisable");
                Remove(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Remove(Component c)
        {
            if (awake.Contains(c)) Send(c, "OnDestroy");
            if (c is MonoBehaviour m) m.StopAllCoroutines();
            c.destroyed = true;
            awake.Remove(c);
            started.Remove(c);
        }

        /// <summary>Calls an engine message such as Awake on a component, as Unity does: public or private, declared on its class or a base class.</summary>
        public static void Send(Component c, string message)
        {
            MethodInfo method = Message(c.GetType(), message);
            if (method == null) return;
            try
            {
                method.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo Message(Type type, string message)
        {
            string key = type.FullName + "." + message;
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    // Only methods without parameters are found, so a message method that takes
                    // arguments is never called here, unlike in Unity.
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            return method;
        }

        /// <summary>Copies an object with its children and components. References inside the copied tree point at the copies.</summary>
        internal static GameObject Clone(GameObject source, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            copy.transform.SetParent(parent, false);
            if (!wasLoading) EndLoad();
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            map[source] = copy;
            foreach (Component c in source.components.Where(c => !c.destroyed))
            {
                Component twin = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
                map[c] = twin;
            }
            foreach (Transform child in source.transform)
            {
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            if (!source.activeSelf) copy.SetActive(false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Assembly == typeof(Engine).Assembly;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (f.IsInitOnly || f.IsNotSerialized || (engine ? f.Name == "owner" || f.Name == "parentTransform" : !serialized)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object twin) ? twin : o;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is Events.UnityEventBase e) return e.Copy();
            // Other values, including lists and arrays of non-Object elements, are shared with the
            // source, whereas Unity's serialization gives the copy its own.
            return value;
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        object waitFor;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready()
        {
            if (done) return false;
            if (waitFor is WaitForSeconds w) return Time.time >= w.until - 1e-4f;
            if (waitFor is Coroutine c) return c.done;
            return true;
        }

        internal void MoveNext()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                Stop();
                return;
            }
            waitFor = routine.Current;
            if (waitFor is WaitForSeconds w) w.until = Time.time + w.seconds;
            else if (waitFor is IEnumerator nested) waitFor = owner.StartCoroutine(nested) ?? (object)null;
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

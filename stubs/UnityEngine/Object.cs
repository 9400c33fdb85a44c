// Stand-in for the Unity engine: objects, components and their life cycle, run by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects keep Unity's null rule, so a destroyed Object equals null and converts to false.
    /// GameObjects register with Engine when built, and AddComponent, SetActive, enabled and
    /// Destroy report to Engine, which sends life-cycle messages such as OnEnable.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.ScheduleDestroy(obj, Time.time + t); }
        /// <summary>
        /// Does nothing here; Unity keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Components().FirstOrDefault(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            GameObject copy = Engine.Clone(source, parent);
            if (original is Component component)
            {
                return (T)(Object)copy.components[source.components.IndexOf(component)];
            }
            return (T)(Object)copy;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original, null);
            Transform t = copy is Component c ? c.transform : ((GameObject)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool prefab;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            // Every object starts with a RectTransform; Unity's new GameObject gets a plain
            // Transform, so GetComponent<RectTransform>() finds one here but gives null in Unity.
            AddComponent<RectTransform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy) Engine.ActiveChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null) AddComponent(required.type);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }
        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in transform) child.gameObject.Collect(found, includeInactive);
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner == null ? base.name : owner.name; } set { if (owner == null) base.name = value; else owner.name = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (gameObject.activeInHierarchy && Engine.IsAwake(this)) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            coroutines.Add(coroutine);
            coroutine.MoveNext();
            return coroutine;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { coroutines.Where(c => c.routine == routine).ToList().ForEach(c => c.Stop()); }
        public void StopAllCoroutines() { coroutines.ToList().ForEach(c => c.Stop()); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public void SetParent(Transform value) { SetParent(value, true); }
        public void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            if (worldPositionStays) position = world;
            if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !wasActive);
        }
        /// <summary>
        /// World position is the parent's position plus localPosition, without the parent rotation
        /// and scale Unity applies: local (1, 0, 0) under a parent at (5, 0, 0) turned 90° about z
        /// sits at (6, 0, 0) here, at (5, 1, 0) in Unity.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        /// <summary>
        /// Same as localRotation, with no parent rotation added; in Unity rotation is the world
        /// rotation.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 up
        {
            get { return localRotation * Vector3.up; }
            set { localRotation = Quaternion.Euler(0, 0, (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI)); }
        }
        public Vector3 right { get { return localRotation * Vector3.right; } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void SetAsLastSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Add(this); } }
        public void SetAsFirstSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Insert(0, this); } }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        /// <summary>
        /// anchoredPosition is plain localPosition, with no anchors or pivot; Unity measures it
        /// from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
        /// <summary>
        /// Assumes a centred pivot: sizeDelta (100, 100) gives x = y = -50; Unity derives it from
        /// the pivot and anchors.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}

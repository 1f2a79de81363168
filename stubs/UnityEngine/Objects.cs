// Stand-in for the Unity engine (not Unity): objects, components and transforms as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Copies a whole GameObject hierarchy; see Engine.Instantiate.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject gets through the as cast, so a component passed as original
            // reaches Engine.Instantiate as null; Unity instead copies that component's GameObject
            // and returns the copied component.
            return (T)(Object)Engine.Instantiate(original as GameObject, position, rotation);
        }

        /// <summary>Takes effect at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject go ? go.transform : ((Component)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>Active objects only.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            // Only components are matched, so asking for GameObject returns nothing here, while
            // Unity's FindObjectsOfType(typeof(GameObject)) returns the active GameObjects.
            foreach (GameObject go in Engine.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            Engine.objects.Add(this);
            // Every new GameObject gets a RectTransform here, whereas a new GameObject in Unity
            // gets a plain Transform.
            if (withTransform) AddComponent<RectTransform>();
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only a change to active reaches the engine. Unity also calls OnDisable when an
            // object goes inactive, and this SetActive does not.
            if (!was && activeInHierarchy) Engine.Activate(this);
        }

        /// <summary>Every GameObject has a RectTransform, so adding one returns it.</summary>
        public T AddComponent<T>() where T : Component
        {
            if (transform != null && typeof(Transform).IsAssignableFrom(typeof(T))) return transform as T;
            return (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Transform t) transform = t;
            if (!Engine.loading && activeInHierarchy) Engine.Enable(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray()) Engine.Send(c, methodName);
        }

        /// <summary>Active objects only; a name with '/' is a path from an object of the first name.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split(new[] { '/' }, 2);
            foreach (GameObject go in Engine.objects)
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        /// <summary>A copy for Instantiate: all fields copied, the engine's own state fresh.</summary>
        internal virtual Component Copy()
        {
            Component c = (Component)MemberwiseClone();
            c.destroyed = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Runs to the first yield at once.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public void StartCoroutine(string methodName)
        {
            Engine.StartCoroutine(this, (IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null), methodName);
        }

        /// <summary>Stops the coroutines that this behaviour started by that method name.</summary>
        public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, methodName); }

        internal override Component Copy()
        {
            MonoBehaviour c = (MonoBehaviour)base.Copy();
            c.awoken = c.started = false;
            return c;
        }
    }

    /// <summary>Positions without rotation: world = parent's world + parent's lossy scale x local.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = world;
        }

        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 scale = parent.lossyScale, offset = value - parent.position;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, scale.z == 0 ? 0 : offset.z / scale.z);
            }
        }

        /// <summary>Turns the transform about z so that its up axis points along value.</summary>
        public Vector3 up
        {
            get { float angle = 2 * (float)Math.Atan2(rotation.z, rotation.w); return new Vector3(-Mathf.Sin(angle), Mathf.Cos(angle), 0); }
            set { float angle = Mathf.Atan2(-value.x, value.y); rotation = new Quaternion { z = Mathf.Sin(angle / 2), w = Mathf.Cos(angle / 2) }; }
        }

        /// <summary>A path of child names; inactive children are found too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>For copies: keeps the local values.</summary>
        internal void Adopt(Transform child)
        {
            child.parentTransform = this;
            children.Add(child);
        }

        internal override Component Copy()
        {
            Transform c = (Transform)base.Copy();
            c.children = new List<Transform>();
            c.parentTransform = null;
            return c;
        }
    }

    public class RectTransform : Transform { }
}

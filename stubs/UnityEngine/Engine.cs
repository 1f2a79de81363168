// Stand-in for the Unity engine (not Unity): the frame loop, messages, coroutines, 2D triggers, scenes
// and Resources, and the calls a host makes to play Unity's role.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        static bool inFrame;
        static int frame;
        static int? pendingScene;
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Scene builders by build index, registered by the host.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        /// <summary>What Resources.Load returns, by path, registered by the host.</summary>
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

        /// <summary>The folder that holds persistentDataPath, set by the host or a test.</summary>
        public static string dataFolder = "save";

        /// <summary>Set by Application.Quit: the host ends.</summary>
        public static bool quit;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public float wakeTime;
            public int frame;
        }

        /// <summary>One frame of 1/60 s: Start, triggers, Update, coroutines, then destruction and scene loading.</summary>
        public static void Frame()
        {
            inFrame = true;
            frame++;
            Time.Advance();
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live)
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            // Trigger checks run exactly once per frame, between Start and Update; Unity runs them
            // in the physics step, which may run zero or several times in a frame.
            Triggers();
            foreach (MonoBehaviour b in live)
                if (b.gameObject != null && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (r.frame < frame && Time.time >= r.wakeTime) Resume(r);
            Input.touch = null;
            Input.key = null;
            inFrame = false;
            foreach (KeyValuePair<Object, float> d in doomed.ToArray())
                if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
            if (pendingScene.HasValue) { int index = pendingScene.Value; pendingScene = null; Load(index); }
        }

        /// <summary>A touch that begins at a screen point, for the next frame.</summary>
        public static void Touch(float x, float y)
        {
            Input.touch = new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) };
            Input.mousePosition = new Vector3(x, y, 0);
        }

        /// <summary>A key pressed down, for the next frame.</summary>
        public static void Press(KeyCode key) { Input.key = key; }

        /// <summary>Sends a message to every behaviour of every object.</summary>
        public static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours()) Send(b, message, args);
        }

        /// <summary>Removes every object and coroutine and resets time, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            pendingScene = null;
            quit = false;
            Time.Reset();
        }

        internal static void LoadScene(int index)
        {
            // Unity loads a scene only in the next frame; here a call made outside Frame loads at
            // once, and one made inside waits just until the end of the current frame.
            if (inFrame) pendingScene = index;
            else Load(index);
        }

        static void Load(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep) DestroyNow(go);
            SceneManagement.SceneManager.activeScene = index;
            int first = objects.Count;
            loading = true;
            scenes[index]();
            loading = false;
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (!(c is MonoBehaviour b) || !b.awoken) Enable(c);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        /// <summary>Awake once, then OnEnable.</summary>
        internal static void Enable(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            Send(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Enable(c);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        /// <summary>Finds a method by name at any access level, the most derived first.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>As Unity does, an exception in a message is logged and play goes on.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name = null)
        {
            Resume(new Routine { owner = owner, body = body, name = name });
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }

        static void Resume(Routine r)
        {
            routines.Remove(r);
            if (r.owner == null) return;
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e) { Debug.LogException(e); return; }
            r.frame = frame;
            // Only WaitForSeconds delays a routine; any other yielded value, a nested coroutine
            // included, resumes in the next frame, whereas Unity waits for a nested coroutine to
            // finish.
            r.wakeTime = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
            routines.Add(r);
        }

        /// <summary>Every pair of active colliders that starts to overlap sends OnTriggerEnter2D to both.</summary>
        static void Triggers()
        {
            HashSet<Object> going = new HashSet<Object>();
            foreach (KeyValuePair<Object, float> d in doomed)
                if (d.Value <= Time.time) going.Add(d.Key);
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy && !going.Contains(go))
                    colliders.AddRange(go.GetComponents<Collider2D>());
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            // Unlike Unity, no Rigidbody2D or trigger flag is needed, any two overlapping
            // colliders count, and no OnTriggerStay2D or OnTriggerExit2D is ever sent.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    foreach (Component c in a.gameObject.components.ToArray()) Send(c, "OnTriggerEnter2D", b);
                    foreach (Component c in b.gameObject.components.ToArray()) Send(c, "OnTriggerEnter2D", a);
                }
            touching = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            Vector3 sa = Vector3.Scale(a.size, a.transform.lossyScale), sb = Vector3.Scale(b.size, b.transform.lossyScale);
            // Boxes are axis-aligned around the transform position; rotation and offset play no
            // part, unlike Unity's box colliders.
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x) && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y);
        }

        /// <summary>Copies the hierarchy, names the copy "X(Clone)" and points references inside it at the copies.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CopyTree(original, null, map);
            loading = wasLoading;
            copy.name = original.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c)
                    for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                            if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped)) f.SetValue(c, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Activate(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false) { tag = source.tag };
            map[source] = copy;
            foreach (Component c in source.components) map[c] = copy.Attach(c.Copy());
            if (parent != null) parent.Adopt(copy.transform);
            copy.SetActive(source.activeSelf);
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            float when = t <= 0 ? float.NegativeInfinity : Time.time + t;
            doomed.Add(new KeyValuePair<Object, float>(obj, when));
        }

        /// <summary>Sends OnDestroy to what had woken; children go too.</summary>
        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
                return;
            }
            Component component = (Component)obj;
            // Unlike Unity, no OnDisable is sent before OnDestroy.
            if (component is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
            component.gameObject.components.Remove(component);
            component.destroyed = true;
        }
    }
}

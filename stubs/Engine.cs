// Stand-in for the Unity engine's object model (UnityEngine): game objects, components, the messages
// Unity sends to scripts, frames, Invoke and coroutines, Instantiate and Destroy, and scene loading.
// Plain: no renderer, no editor, no scene files; a host program builds the scenes and runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original) => Wake(Engine.Copy(original, null));

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Engine.Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return Wake(copy);
        }

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays) => Wake(Engine.Copy(original, parent));

        public static void Destroy(GameObject obj) => Engine.Destroy(obj);

        public static void DestroyObject(GameObject obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        private static GameObject Wake(GameObject copy)
        {
            Engine.Refresh(Engine.Tree(copy));
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool self = true, kept, destroyed;
        internal List<Component> comps = new List<Component>();

        public GameObject(string name) : this(name, new RectTransform()) { }

        internal GameObject(string name, Component transform)
        {
            this.name = name;
            if (transform != null) Attach(transform);
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => !destroyed && self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            self = value;
            Engine.Refresh(Engine.Tree(this));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            Engine.Refresh(new[] { this });
            return component;
        }

        internal void Attach(Component component)
        {
            component.go = this;
            comps.Add(component);
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

        /// <summary>Calls the named method, public or not, on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in comps.OfType<MonoBehaviour>().ToList())
                script.Send(methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, live, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();

        internal virtual bool On => true;
        internal virtual void Wake() { }
        internal virtual void Live(bool on) { }

        /// <summary>Wakes the component the first time its object is active, and enables or disables it as that changes.</summary>
        internal void Refresh()
        {
            bool active = go.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Wake();
            }
            bool wanted = active && On;
            if (wanted != live)
            {
                live = wanted;
                Live(live);
            }
        }

        internal virtual Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.awoken = copy.live = copy.started = false;
            return copy;
        }

        /// <summary>What a player sees of the component; empty for what can't be seen.</summary>
        public override string ToString() => "";
    }

    public class Behaviour : Component
    {
        private bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                on = value;
                Engine.Refresh(new[] { go });
            }
        }

        internal override bool On => on;
    }

    public class MonoBehaviour : Behaviour
    {
        internal override void Wake() => Send("Awake");
        internal override void Live(bool on) => Send(on ? "OnEnable" : "OnDisable");

        public void Invoke(string methodName, float time) => Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Time.time + time });

        public void StartCoroutine(string methodName) => Engine.Advance(new Engine.Routine { owner = this, it = (IEnumerator)Send(methodName) });

        internal object Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method whose parameter count differs from the arguments, or a missing method, is
            // skipped silently. Unity's SendMessage by default logs an error when no script
            // receives it.
            if (method == null || method.GetParameters().Length != args.Length) return null;
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 position, eulerAngles, localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        // Positions are not composed with the parent's: local and world are the same here.
        public Vector3 localPosition { get => position; set => position = value; }
        public Transform parent => parentTransform;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            Engine.Refresh(Engine.Tree(go));
        }

        /// <summary>
        /// Rotate only adds to eulerAngles and leaves rotation as it was, whereas in Unity the two
        /// always describe the same orientation.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal override Component Copy()
        {
            var copy = (Transform)base.Copy();
            copy.children = new List<Transform>();
            return copy;
        }

        public override string ToString() => $"({position.x:0.##}, {position.y:0.##}) x{localScale.x:0.##}";
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, pivot;
        private Vector2 size;
        private bool sized;

        public Vector2 sizeDelta
        {
            get => size;
            set
            {
                size = value;
                sized = true;
            }
        }

        public override string ToString() => base.ToString() + (sized ? $" {size.x}x{size.y}" : "");
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>The host's side of the engine: the scene's objects, taps and frames.</summary>
    public static class Engine
    {
        internal const float Step = 1f / 60f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static bool loading;

        internal class Routine
        {
            public MonoBehaviour owner;
            public float due;
            public IEnumerator it;
            public string method;
        }

        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>Destroys everything and forgets all state, as a new start of the program.</summary>
        public static void Reset()
        {
            foreach (var root in objects.Where(g => g.transform.parent == null).ToList()) Destroy(root);
            objects.Clear();
            routines.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            PlayerPrefs.prefs.Clear();
            SceneManager.Reset();
            Social.Active = null;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.tapped = Input.down = false;
        }

        /// <summary>A touch at a screen point, seen by the next frame.</summary>
        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.tapped = true;
        }

        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = Input.tapped;
            Input.tapped = false;
            SceneManager.LoadPending();

            foreach (var script in Scripts())
            {
                if (!script.live || script.started) continue;
                script.started = true;
                script.Send("Start");
            }
            // Only Update and OnGUI are sent, once each per frame. There is no FixedUpdate or
            // LateUpdate, and OnGUI isn't called once per GUI event as Unity does.
            foreach (var message in new[] { "Update", "OnGUI" })
                foreach (var script in Scripts())
                    if (script.live && script.started) script.Send(message);

            foreach (var routine in routines.ToList())
            {
                if (routine.due > Time.time || !routines.Remove(routine)) continue;
                if (routine.method != null) routine.owner.Send(routine.method);
                else Advance(routine);
            }
            DG.Tweening.DOTween.Step(Time.deltaTime);
            // Physics doesn't step while time is stopped, so forces wait for the next step.
            if (Time.deltaTime > 0f)
                foreach (var body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()).ToList())
                    body.Step(Time.deltaTime);
        }

        private static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(s => s.live).ToList();

        internal static void Advance(Routine routine)
        {
            if (routine.it == null || !routine.it.MoveNext()) return;
            // Only WaitForSeconds waits; any other yield, null included, is due at once. A routine
            // started from Update is added before the routine loop takes its snapshot, so after
            // yield null it resumes in the same frame, whereas Unity waits for the next one.
            routine.due = Time.time + ((routine.it.Current as WaitForSeconds)?.seconds ?? 0f);
            routines.Add(routine);
        }

        internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));

        internal static void Refresh(IEnumerable<GameObject> gameObjects)
        {
            if (loading) return;
            foreach (var g in gameObjects.ToList())
                foreach (var component in g.comps.ToList()) component.Refresh();
        }

        /// <summary>
        /// Destruction is immediate: the tree drops out of Objects and its scripts get OnDisable
        /// now, while Unity waits until the frame ends. OnDestroy is never sent.
        /// </summary>
        internal static void Destroy(GameObject g)
        {
            if (g.destroyed) return;
            var tree = Tree(g).ToList();
            foreach (var o in tree) o.destroyed = true;
            Refresh(tree);
            g.transform.parent?.children.Remove(g.transform);
            objects.RemoveAll(tree.Contains);
            routines.RemoveAll(r => tree.Contains(r.owner.go));
        }

        /// <summary>
        /// Copies the object with its children and components; fields that point into the original's
        /// hierarchy point into the copy's, and UnityEvents are copied, not shared.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>();
            var copy = Clone(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(component);
                        if (value != null && map.TryGetValue(value, out var mapped)) field.SetValue(component, mapped);
                        else if (value is UnityEvent unityEvent) field.SetValue(component, unityEvent.Copy());
                    }
            return copy;
        }

        private static GameObject Clone(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name, null) { tag = original.tag, self = original.self };
            map[original] = copy;
            foreach (var component in original.comps)
            {
                // Every field is copied, private ones included. A list or array that is not
                // remapped below stays shared with the original, whereas Unity's Instantiate
                // copies serialized fields only, each with its own data.
                var clone = component.Copy();
                map[component] = clone;
                copy.Attach(clone);
            }
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            foreach (Transform child in original.transform) Clone(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}

// Stand-in for the game engine, not the real one: its objects, its frame loop, its scenes and a
// circle overlap as its only physics, just enough for the scripts of src/ to run. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Copies the whole tree into the scene; references to parts of the original tree are
        /// pointed at the matching parts of the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>();
            // Nothing is called on the copy here, unlike Unity, which calls Awake during
            // Instantiate on an active object.
            GameObject copy = original.Copy(null, copies);
            // Only fields that point straight at a part of the tree are remapped; a reference held
            // inside an array stays on the original, and MemberwiseClone shares the array itself,
            // where Unity copies such arrays and remaps them too.
            foreach (Component component in copies.Values.OfType<Component>())
                for (Type type = component.GetType(); type != null; type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is object value && copies.TryGetValue(value, out object to))
                            field.SetValue(component, to);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0f) => Engine.destroys.Add((obj, Engine.time + t));
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        /// <summary>A new object is in the scene; rect gives it a RectTransform (UI).</summary>
        public GameObject(string name, bool rect = false)
        {
            this.name = name;
            Add(rect ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// No OnEnable or OnDisable is sent and running coroutines go on, unlike Unity, where
        /// switching an object off stops its coroutines.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.inScene && o.tag == tag && o.activeInHierarchy);

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Transform parent, Dictionary<object, object> copies)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copy.components.Clear();
            foreach (Component component in components)
                copies[component] = copy.Add(component.Copy());
            copy.transform.parent = parent;
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform, copies);
            return copy;
        }

        internal void Leave()
        {
            inScene = false;
            foreach (Transform child in transform.children)
                child.gameObject.Leave();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        /// <summary>Runs to the first yield now; the rest resumes once a frame, after Update.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever the routine yields is ignored, so any yielded wait lasts one frame, unlike
            // Unity, which honours waits such as WaitForSeconds.
            if (Engine.Step(routine))
                Engine.routines.Add((this, routine));
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>Setting the parent keeps the local position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            // Unlike Unity, which keeps the world position and rotation when the parent is set.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Scale is left out here, while Unity also applies the parents' scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

        internal override Component Copy()
        {
            var copy = (Transform)base.Copy();
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    /// <summary>
    /// The host's side of the stand-in: scenes by build index, one frame at a time, prefabs.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour script, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        internal static float time;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int? sceneToLoad;
        static bool inFrame;

        /// <summary>The objects of the current scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => o.inScene);

        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>Takes a tree out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            root.Leave();
            objects.RemoveAll(o => !o.inScene);
            return root;
        }

        /// <summary>As at a fresh start of the game: no scene, no saved prefs, ads not set up.</summary>
        public static void Reset()
        {
            Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            time = 0;
            Monetization.Monetization.isInitialized = false;
        }

        /// <summary>Asked for inside a frame, the load is carried out at its end.</summary>
        internal static void LoadScene(int buildIndex)
        {
            if (inFrame)
            {
                sceneToLoad = buildIndex;
                return;
            }
            Clear();
            scenes[buildIndex]();
        }

        public static void Frame()
        {
            inFrame = true;
            Send("Awake", s => !s.awoken && (s.awoken = true));
            Send("Start", s => s.awoken && !s.started && (s.started = true));
            if (Time.timeScale != 0)
            {
                Send("FixedUpdate", s => s.started);
                Triggers();
            }
            Send("Update", s => s.started);
            foreach (var entry in routines.ToArray())
                if (!entry.script.gameObject.inScene || !Step(entry.routine))
                    routines.Remove(entry);
            Send("LateUpdate", s => s.started);
            time += Time.deltaTime;
            foreach (var entry in invokes.Where(i => i.due <= time).ToArray())
            {
                invokes.Remove(entry);
                if (entry.script.gameObject.inScene)
                    Call(entry.script, entry.method);
            }
            foreach (var entry in destroys.Where(d => d.due <= time).ToArray())
            {
                destroys.Remove(entry);
                entry.obj.Leave();
                entry.obj.transform.parent = null;
            }
            objects.RemoveAll(o => !o.inScene);
            inFrame = false;
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                LoadScene(index);
            }
        }

        internal static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        static void Clear()
        {
            foreach (GameObject o in objects)
                o.inScene = false;
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            touching.Clear();
        }

        /// <summary>Sends a message to every script on an active object of the scene that is due it.</summary>
        static void Send(string message, Func<MonoBehaviour, bool> due)
        {
            foreach (MonoBehaviour script in objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
                if (script.gameObject.inScene && script.gameObject.activeInHierarchy && due(script))
                    Call(script, message);
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>Colliders on active objects that begin to overlap tell the scripts on both objects.</summary>
        static void Triggers()
        {
            // Every pair of colliders on active objects is tested as circles in x and y, with no
            // Rigidbody2D or trigger flag needed as in Unity.
            Collider2D[] colliders = objects.Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Vector3 d = colliders[i].transform.position - colliders[j].transform.position;
                    if (MathF.Sqrt(d.x * d.x + d.y * d.y) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
                }
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToArray())
            {
                foreach (MonoBehaviour script in a.gameObject.GetComponents<MonoBehaviour>())
                    Call(script, "OnTriggerEnter2D", b);
                foreach (MonoBehaviour script in b.gameObject.GetComponents<MonoBehaviour>())
                    Call(script, "OnTriggerEnter2D", a);
            }
            touching = now;
        }
    }
}

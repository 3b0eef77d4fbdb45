// Stand-in for Unity (UnityEngine): objects, components, transforms and the frame loop that the
// engine runs. Only what the eLabs scripts call, plus the host's part that the example plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<object, object>();
            // Only GameObjects clone here: a component makes original as GameObject null and Clone
            // throws, whereas Unity copies the component's object and returns the copied
            // component. Clones also keep the original name, where Unity adds (Clone).
            var clone = Clone(original as GameObject, map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is object v && map.TryGetValue(v, out object to))
                            f.SetValue(c, to);
            return clone as T;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var go = new GameObject(original.name) { active = original.active };
            go.components.Clear();
            map[original] = go;
            foreach (Component c in original.components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = go;
                if (copy is Transform t) t.Reset();
                if (copy is MonoBehaviour m) m.awoken = m.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform)
                Clone(child.gameObject, map).transform.parent = go.transform;
            return go;
        }

        public static void DestroyImmediate(Object obj)
        {
            var go = (GameObject)obj;
            go.transform.parent = null;
            go.Destroy();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(RectTransform));
            all.Add(this);
        }

        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Each change of state is printed to the console, which Unity's SetActive does not do.
            Console.WriteLine(name + (value ? " shown" : " hidden"));
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>())
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal void Destroy()
        {
            all.Remove(this);
            foreach (Transform child in transform) child.gameObject.Destroy();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; private set; }

        internal void Reset()
        {
            _parent = null;
            children = new List<Transform>();
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public void Rotate(Vector3 angles) => eulerAngles = new Vector3(eulerAngles.x + angles.x, eulerAngles.y + angles.y, eulerAngles.z + angles.z);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (Step(routine)) coroutines.Add((this, routine));
        }

        static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
        }

        void Send(string message)
        {
            try
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void RunFrame()
        {
            var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var m in live.Where(m => !m.awoken)) { m.awoken = true; m.Send("Awake"); }
            foreach (var m in live.Where(m => !m.started)) { m.started = true; m.Send("Start"); }
            foreach (var m in live.Where(m => m.gameObject.activeInHierarchy)) m.Send("Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.routine.Current is WWW w && !w.isDone) continue;
                // A coroutine ends here only when it finishes, throws or its object is destroyed;
                // Unity also stops coroutines when the object is deactivated.
                if (!GameObject.all.Contains(c.owner.gameObject) || !Step(c.routine)) coroutines.Remove(c);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) => this.type = type;
    }
}

// Stand-in for the Unity engine's object model: objects, game objects, components,
// behaviours with their messages and coroutines, and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string ownName;

        public virtual string name { get => ownName; set => ownName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>Copies the whole hierarchy, pointing references inside it at the copies.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Activate(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name unchanged in this stub, while Unity adds "(Clone)"
            // to the name of the root copy that Instantiate returns.
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? typeof(RectTransform) : null);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.SetParent(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field not marked NonSerialized is copied, private ones included,
                    // whereas Unity's Instantiate copies only serialized fields: public ones and
                    // those marked SerializeField.
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // A serializable class is copied only one level deep here, so lists or objects nested
            // in it stay shared with the original; Unity copies serialized data all the way down.
            if (value != null && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute)) && !(value is string) && !(value is Delegate))
            {
                return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            }
            // Arrays, and lists whose element type is not an Object, come back as they are, so
            // copy and original share one instance; Unity gives the copy its own array or list.
            return value;
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool kept, prefab;
        [NonSerialized] internal long order;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            order = Host.order++;
            bool rect = components != null && components.Contains(typeof(RectTransform));
            Attach(rect ? new RectTransform() : new Transform());
            if (components != null)
            {
                foreach (Type t in components)
                {
                    if (t != null && t != typeof(RectTransform)) Attach((Component)Activator.CreateInstance(t));
                }
            }
            Host.objects.Add(this);
        }

        public GameObject(string name) : this(name, null) { }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool before = activeInHierarchy;
            activeSelf = value;
            if (before == activeInHierarchy || !Host.Live(this)) return;
            if (value) Host.Activate(this);
            else Host.Deactivate(this);
        }

        /// <summary>An active object by name, or by path "A/B" (B under A).</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Host.objects.FirstOrDefault(o => o && !o.prefab && o.activeInHierarchy && o.Matches(path, path.Length - 1));
        }

        bool Matches(string[] path, int i)
        {
            if (name != path[i]) return false;
            if (i == 0) return true;
            // Each earlier path segment may match any ancestor, not just the parent, so "A/B" also
            // finds B two levels under A; Unity's path lookup goes one level per segment.
            for (Transform p = transform.parent; p != null; p = p.parent)
            {
                if (p.gameObject.Matches(path, i - 1)) return true;
            }
            return false;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        [NonSerialized] internal bool awoken, started, live;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!Host.Live(gameObject) || !gameObject.activeInHierarchy) return;
                if (value) Host.Enable(this);
                else Host.Disable(this);
            }
        }

        public bool isActiveAndEnabled => enabled && gameObject && gameObject.activeInHierarchy;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Counts game time, like WaitForSeconds.</summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds) { }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal float resumeAt;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.Message(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine, method = methodName };
            Host.coroutines.Add(c);
            Host.Resume(c);
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            Host.coroutines.RemoveAll(c => c.owner == this && c.method == methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
            rotation = worldRotation;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
        }

        public Vector3 right => rotation * Vector3.right;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    /// <summary>A transform with a size, in screen pixels, centred on its position.</summary>
    public class RectTransform : Transform
    {
        public Vector2 size = new Vector2(100, 100);

        internal bool Contains(Vector2 point)
        {
            Vector3 p = position;
            return Math.Abs(point.x - p.x) <= size.x / 2 && Math.Abs(point.y - p.y) <= size.y / 2;
        }
    }
}

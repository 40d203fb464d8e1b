// Stand-in for the Unity engine (UnityEngine): objects, components and the scene's hierarchy, with
// only the members that the scripts, the example and the tests call. No physics or rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        static bool Alive(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null and is false.
        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // This cast copies only a GameObject. Unity's Instantiate also takes a component and
            // copies its whole GameObject; here a component throws InvalidCastException.
            GameObject copy = Instantiate((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Copies a GameObject with its children and components. References inside the copied
        /// hierarchy point at the copy. The copy is active and gets Awake.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)(Object)original).Copy(null, map);
            copy.activeSelf = true;
            foreach (Object o in map.Values)
            {
                if (!(o is Component c)) continue;
                for (System.Type t = c.GetType(); t != typeof(object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(Engine.AnyInstance | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(c, mapped);
                    }
                }
            }
            copy.Activate();
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Engine.doomed.Add(new KeyValuePair<Object, float>(obj, Time.fixedTime + t));
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; internal set; } = true;

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                Component cc = c.Clone();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Awake, once, for each behaviour of an object that is active in the hierarchy.
        /// </summary>
        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken) continue;
                b.awoken = true;
                Engine.Send(b, "Awake", null);
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Activate();
        }

        /// <summary>
        /// Only Awake is sent here, while Unity also calls OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Activate();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Activate();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the method on every behaviour of this object that has it, as the physics engine
        /// does for contacts and triggers.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }

        public static GameObject Find(string name)
        {
            // This matches the name only; Unity's GameObject.Find also reads a path with slashes.
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just finds nothing here, while Unity throws.
            return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal Component Clone()
        {
            var c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b) b.awoken = b.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            // This writes to the console, while Unity's print logs through Debug.Log.
            System.Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // The world position is the parent's position plus the local one. Unlike Unity, the
            // parent's rotation and scale play no part, and rotation is a plain field that is not
            // combined with the parent's.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform Find(string name)
        {
            // This matches direct children by name only; Unity's Transform.Find also takes a path.
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }
}

// Stand-in of Unity's engine (UnityEngine), not Unity itself: objects, components and transforms with
// the members the game's scripts call. A destroyed object reads as null, as in Unity; Destroy takes
// effect at once. PlayerLoop.cs runs the objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (!a && !b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            var copy = original.Copy(parent);
            copy.transform.position = position;
            PlayerLoop.Enter(copy);
            PlayerLoop.Wake(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (!obj)
            {
                return;
            }
            var go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                c.gameObject.components.Remove(c);
                c.Destroyed();
                return;
            }
            for (int i = go.transform.children.Count - 1; i >= 0; i--)
            {
                Destroy(go.transform.children[i].gameObject);
            }
            go.transform.parent = null;
            foreach (var c in go.components.ToArray())
            {
                c.Destroyed();
            }
            go.destroyed = true;
            PlayerLoop.objects.Remove(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool inScene;
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here; in Unity only UI objects have one, and
            // others get a plain Transform.
            transform = AddComponent<RectTransform>();
            if (inScene)
            {
                PlayerLoop.Enter(this);
            }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                PlayerLoop.Wake(this);
            }
        }

        /// <summary>
        /// Null fields that Unity would serialize (texts, lists, arrays, events) are filled, as Unity
        /// does for a component it makes.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var t = f.FieldType;
                if (f.GetValue(c) != null || f.IsInitOnly || typeof(Object).IsAssignableFrom(t))
                {
                    continue;
                }
                if (t == typeof(string))
                {
                    f.SetValue(c, string.Empty);
                }
                else if (t.IsArray)
                {
                    f.SetValue(c, System.Array.CreateInstance(t.GetElementType(), 0));
                }
                else if (typeof(Events.UnityEventBase).IsAssignableFrom(t) || typeof(IList).IsAssignableFrom(t))
                {
                    f.SetValue(c, System.Activator.CreateInstance(t));
                }
            }
            c.gameObject = this;
            components.Add(c);
            if (inScene)
            {
                PlayerLoop.Wake(this);
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // Any string works as a tag here; Unity throws for a tag that is not defined in the
            // project.
            return PlayerLoop.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name + "(Clone)", false) { active = active, tag = tag };
            copy.transform.localScale = transform.localScale;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var k = c.Clone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (var child in transform.children)
            {
                // Recursing gives every copied child a "(Clone)" suffix as well; Unity adds it
                // only to the object passed to Instantiate.
                child.gameObject.Copy(copy.transform);
            }
            copy.transform.parent = parent;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            // This is a shallow copy, so list, array and event fields, and references to other
            // objects in the copied tree, are shared with the original. Unity's Instantiate copies
            // serialized fields and points references inside the copied tree at the new objects.
            var c = (Component)MemberwiseClone();
            c.awoken = c.started = false;
            return c;
        }

        internal void Destroyed()
        {
            if (awoken)
            {
                PlayerLoop.Call(this, "OnDestroy");
            }
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield now; the player loop resumes it after each Update.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            if (co.Step())
            {
                PlayerLoop.coroutines.Add(co);
            }
            return co;
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float wakeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        /// <summary>
        /// Resumes the routine unless it is waiting; false once it has ended.
        /// </summary>
        internal bool Step()
        {
            if (Time.time + 0.0001f < wakeTime)
            {
                return true;
            }
            while (stack.Count > 0)
            {
                if (!stack.Peek().MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                var current = stack.Peek().Current;
                if (current is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                if (current is WaitForSeconds wait)
                {
                    wakeTime = Time.time + wait.seconds;
                }
                return true;
            }
            return false;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Only offsets are summed; unlike in Unity, a parent's rotation and scale do not
            // affect the world position.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            if (name == "")
            {
                return this;
            }
            // Only direct children are matched, and a name containing slashes is not treated as a
            // path, unlike Unity's Transform.Find.
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D
        {
            // This equals localPosition here; in Unity it is measured from the anchor reference
            // point, so the two usually differ.
            get { return localPosition; }
            set { localPosition = value; }
        }
    }

    public class HideInInspector : System.Attribute
    {
    }

    public class ContextMenu : System.Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

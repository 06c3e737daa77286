// Stand-in of Unity's player, not Unity itself: the host's side that Unity hides. The host registers
// its scenes in build order and runs frames; a frame runs every pending Start, then Update, then the
// coroutines, then a scene load asked for during the frame. A scene's objects all wake after it is made.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static int loadedLevel = -1;
        internal static int levelToLoad = -1;
        static bool building;

        public static IEnumerable<GameObject> Roots
        {
            get { return objects.Where(o => o.transform.parent == null).ToArray(); }
        }

        /// <summary>
        /// Registers a scene under its name; its index is its place in the build order.
        /// </summary>
        public static void AddScene(string name, Action make)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, make));
        }

        /// <summary>
        /// Makes a prefab: an object the scene does not hold, to be copied by Instantiate.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// Destroys every object, the kept ones too, and forgets the scenes.
        /// </summary>
        public static void Clear()
        {
            foreach (var go in Roots)
            {
                Object.Destroy(go);
            }
            coroutines.Clear();
            scenes.Clear();
            loadedLevel = levelToLoad = -1;
        }

        public static void Frame(float deltaTime = 1 / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Live())
            {
                if (!b.destroyed && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (var b in Live())
            {
                if (!b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "Update");
                }
            }
            foreach (var co in coroutines.ToArray())
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy || !co.Step())
                {
                    coroutines.Remove(co);
                }
            }
            if (levelToLoad >= 0)
            {
                Load();
            }
        }

        static Behaviour[] Live()
        {
            return objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Behaviour>().Where(b => b.awoken)).ToArray();
        }

        static void Load()
        {
            loadedLevel = levelToLoad;
            levelToLoad = -1;
            foreach (var go in Roots.Where(o => !o.keep))
            {
                Object.Destroy(go);
            }
            building = true;
            scenes[loadedLevel].Value();
            building = false;
            foreach (var go in objects.ToArray())
            {
                Wake(go);
            }
        }

        internal static void Enter(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
            foreach (var child in go.transform.children)
            {
                Enter(child.gameObject);
            }
        }

        /// <summary>
        /// Calls Awake of the components that have not woken, on an active object outside a scene
        /// being made, and of its children.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy)
            {
                return;
            }
            foreach (var c in go.components.ToArray())
            {
                if (!c.awoken && !c.destroyed)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Call(Component c, string method)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

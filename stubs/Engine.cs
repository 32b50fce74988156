// Plain stand-in for the Unity engine (not Unity): its player loop and scene loading, and the host's
// face (the build list with a builder for each scene, the held keys, one frame, clearing everything).
using System.Reflection;

namespace UnityEngine {
    public static partial class Engine {
        // The build list: scene names by build index, each with the host's builder.
        public static (string name, Action build)[] Scenes = Array.Empty<(string, Action)>();
        public static bool Quit { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject target, float time)> destroys = new List<(GameObject, float)>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static KeyCode[] held = Array.Empty<KeyCode>(), heldBefore = held;
        internal static string sceneToLoad;
        static int frame;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // An asset: neither runs nor is found, only cloned by Instantiate.
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children)
                Prefab(child.gameObject);
            return gameObject;
        }

        // One frame of 0.02 s with these keys held.
        public static void Frame(params KeyCode[] keys)
        {
            heldBefore = held;
            held = keys;
            Time.time = ++frame * Time.deltaTime;
            MonoBehaviour[] fresh;
            // Awake and OnEnable run at the start of the next Frame call, not when the object is
            // created or instantiated as in Unity, so a new object is not awake until the next
            // frame.
            while ((fresh = Behaviours().Where(b => !b.awoken).ToArray()).Length > 0)
            {
                foreach (var behaviour in fresh)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                    Call(behaviour, "OnEnable");
                }
            }
            foreach (var behaviour in Behaviours().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // FixedUpdate runs exactly once per frame here, with one physics step right after it;
            // Unity may run it zero, one or several times in a frame, depending on elapsed time.
            Run("FixedUpdate");
            StepPhysics();
            Run("Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time + 1e-4f).ToArray())
            {
                invokes.Remove(due);
                if (!due.target.destroyed)
                    Call(due.target, due.method);
            }
            foreach (var due in destroys.Where(d => d.time <= Time.time + 1e-4f).ToArray())
            {
                destroys.Remove(due);
                if (!due.target.destroyed)
                    Debug.Log("Destroy " + due.target.name);
                Kill(due.target);
            }
            if (sceneToLoad != null)
            {
                var scene = Scenes.First(s => s.name == sceneToLoad);
                sceneToLoad = null;
                foreach (var gameObject in objects.Where(o => o.transform.parent is null && !o.kept).ToArray())
                    Kill(gameObject);
                Debug.Log("Load scene " + scene.name);
                scene.build();
            }
        }

        public static void Clear()
        {
            foreach (var component in objects.SelectMany(o => o.components))
                component.destroyed = component.gameObject.destroyed = true;
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            touching.Clear();
            held = heldBefore = Array.Empty<KeyCode>();
            sceneToLoad = null;
            Quit = false;
            frame = 0;
            Time.time = 0;
            Lebug.Table.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        static void Run(string method)
        {
            foreach (var behaviour in Behaviours().Where(b => b.enabled && b.started && !b.destroyed))
                Call(behaviour, method);
        }

        // Finds the method by name whatever its access, on the class or its bases.
        internal static void Call(MonoBehaviour target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = target.GetType(); method == null && type != null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            // An exception thrown by a called method goes straight out of Frame and stops the rest
            // of it, whereas Unity logs it and goes on with the other scripts.
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed)
                return;
            foreach (var child in gameObject.transform.children.ToArray())
                Kill(child.gameObject);
            // Only OnDisable is sent when an object dies here; Unity also sends OnDestroy to its
            // scripts.
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>())
                if (behaviour.awoken)
                    Call(behaviour, "OnDisable");
            gameObject.transform.parent = null;
            gameObject.destroyed = true;
            foreach (var component in gameObject.components)
                component.destroyed = true;
            objects.Remove(gameObject);
        }
    }
}

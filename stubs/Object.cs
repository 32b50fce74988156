// Plain stand-in for the Unity engine (not Unity): objects, components, transforms and messages,
// with only the members that the game calls. Engine.cs runs them frame by frame.
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject is accepted here, because the argument is cast to one; Unity's Destroy
        /// also takes a single component and removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        /// <summary>
        /// Like Destroy, only a GameObject is accepted here, whereas Unity also destroys a lone
        /// component.
        /// </summary>
        public static void DestroyImmediate(Object obj) => Engine.Kill((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        // Clones the hierarchy; serialized fields that point inside the original point at the copies.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            var clone = Copy(original, parent, copies);
            clone.name = original.name + "(Clone)";
            foreach (var pair in copies.Where(p => p.Key is Component and not Transform))
            {
                for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                            continue;
                        var value = field.GetValue(pair.Key);
                        // A field value that is not an engine object, such as a list, is shared by
                        // the original and the copy here; Unity's serialization gives the copy its
                        // own duplicate.
                        field.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out var copy) ? copy : value);
                    }
                }
            }
            Debug.Log("Instantiate " + clone.name);
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var clone = new GameObject(original.name) { tag = original.tag, active = original.active };
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localScale = original.transform.localScale;
            copies[original] = clone;
            foreach (var component in original.components)
                copies[component] = component is Transform ? clone.transform : clone.Add((Component)Activator.CreateInstance(component.GetType(), true));
            foreach (var child in original.transform.children)
                Copy(child.gameObject, clone.transform, copies);
            return clone;
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => this.tag == tag;
        public void SetActive(bool value)
        {
            if (active != value)
                Debug.Log($"{name} {(value ? "shown" : "hidden")}");
            active = value;
        }

        /// <summary>
        /// Only an exact name is matched here; Unity's Find also takes a path such as
        /// "Parent/Child".
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        public void BroadcastMessage(string methodName, SendMessageOptions options) => transform.Broadcast(methodName);

        // Calls the method of that name, whatever its access, on each MonoBehaviour of this object.
        internal void Send(string methodName, params object[] args)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(behaviour, methodName, args);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>()
        {
            // The object's own component is returned even when the object itself is inactive;
            // Unity's GetComponentInChildren returns a component only from an active object.
            var found = gameObject.GetComponent<T>();
            if (found != null)
                return found;
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf))
            {
                found = child.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options) => transform.Broadcast(methodName);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => transform.Broadcast(methodName, parameter);

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            for (var t = transform; t is not null; t = t.parent)
                t.gameObject.Send(methodName);
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public enum SendMessageOptions { DontRequireReceiver }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the local position.
        public Transform parent
        {
            get => parent_;
            set
            {
                // Unity's parent setter keeps the world position instead, and it changes the local
                // position to match.
                parent_?.children.Remove(this);
                parent_ = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        internal Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        // No rotation: the world position goes through the parents' positions and scales.
        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent is null ? value : Vector3.Scale(value - parent.position, Vector3.Inverse(parent.lossyScale));
        }

        // Moves in world units, whatever the scale.
        public void Translate(Vector3 translation) => position += translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        internal void Broadcast(string methodName, params object[] args)
        {
            gameObject.Send(methodName, args);
            foreach (var child in children.ToArray())
                if (child.gameObject.activeSelf)
                    child.Broadcast(methodName, args);
        }
    }
}

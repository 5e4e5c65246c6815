// Stand-in for the engine's Object and GameObject (UnityEngine): a plain world of objects for src/ to run in.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        // A destroyed object equals null and is false as a condition, as in the engine.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        internal virtual void Kill()
        {
            destroyed = true;
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once in this stub, unlike Unity, which destroys the object only
            // after the current frame's update.
            if (obj)
                obj.Kill();
        }

        // Copies a GameObject with its children and components; references inside the copy point at the copies.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)original).Copy(map);
            foreach (Component c in map.Values.OfType<Component>())
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            // This stub only sets the flag, unlike Unity, which calls OnEnable, OnDisable, or
            // Awake on first activation at once. Here Awake waits for the next EngineLoop.Frame.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Finds an active object by its path of names from a root, such as "Game/Radar/Slot1".
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject go in all.Where(g => g.transform.parent == null && g.activeSelf && g.name == names[0]))
            {
                GameObject found = go;
                foreach (string n in names.Skip(1))
                    found = found ? found.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.activeSelf && g.name == n) : null;
                if (found)
                    return found;
            }
            return null;
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var go = new GameObject(name) { activeSelf = activeSelf };
            map[this] = go;
            map[transform] = go.transform;
            go.transform.CopyLocal(transform);
            // The first component is always the transform, copied above.
            foreach (Component c in components.Skip(1))
                map[c] = go.Attach((Component)c.Clone());
            foreach (Transform child in transform)
                child.gameObject.Copy(map).transform.SetParent(go.transform, false);
            return go;
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (Transform child in transform.Cast<Transform>().ToList())
                child.gameObject.Kill();
            foreach (Component c in components)
                c.Kill();
            transform.SetParent(null, false);
            all.Remove(this);
        }
    }
}

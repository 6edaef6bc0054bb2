// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with only the members that src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        internal Object Copy() => (Object)MemberwiseClone();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeSelf) Engine.Awake(clone);
            return clone;
        }

        // Removed at the end of the frame, or once t seconds have passed.
        public static void Destroy(GameObject obj, float t = 0f)
        {
            if (obj != null) Engine.destroys.Add((obj, Engine.now + t));
        }
        public static void DestroyImmediate(GameObject obj) => obj.Remove();
        public static void DontDestroyOnLoad(GameObject target) => target.keep = true;
        public static T FindObjectOfType<T>() where T : Component =>
            Engine.Objects(true).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();
        internal bool keep;

        // A new object is a root of the open scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This stub only sets the flag; in Unity, SetActive also runs OnEnable or OnDisable, and
        /// Awake on a first activation.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake runs here, unlike Unity, which calls Awake on a script added to an active
            // object.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() where T : Component =>
            Engine.Tree(this, true).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        // "a/b" finds an active object a anywhere, then its child b.
        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (GameObject g in Engine.Objects(true).Where(g => g.name == parts[0]))
            {
                Transform t = parts.Length == 1 ? g.transform : g.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects(true).FirstOrDefault(g => g.tag == tag);

        // Calls the method, public or not, on each script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour s in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(s, methodName, value, out _);
            if (!received) Engine.Print("error SendMessage " + methodName + " has no receiver");
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field shallowly, so a reference to another object
                // in the copied tree still points into the original; Unity's Instantiate copies
                // serialized fields and redirects such references to the clone.
                Component k = (Component)c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            if (destroyed) return;
            transform.parent = null;
            Engine.roots.Remove(this);
            foreach (GameObject g in Engine.Tree(this, false).ToList())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    // Positions are kept relative to the parent; rotation and scale do not reach the children.
    public class Transform : Component
    {
        Transform _parent;
        public readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => (object)_parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = (object)_parent == null ? value : value - _parent.position;
        }

        public Transform parent
        {
            get => _parent;
            // Keeps localPosition, so the world position moves with the new parent; setting parent
            // in Unity keeps the world position instead.
            set
            {
                if ((object)_parent == null) Engine.roots.Remove(gameObject); else _parent.children.Remove(this);
                _parent = value;
                if ((object)value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        // Finds inactive children too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string n in path.Split('/')) t = t?.children.FirstOrDefault(c => c.gameObject.name == n);
            return t;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub; in Unity, changing enabled runs OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));

        public void StartCoroutine(string methodName)
        {
            // Runs at once up to its first yield.
            Engine.Call(this, methodName, null, out object routine);
            System.Collections.IEnumerator e = (System.Collections.IEnumerator)routine;
            if (e.MoveNext()) Engine.coroutines.Add((this, e));
        }
    }

    public class SerializeField : Attribute
    {
    }
}

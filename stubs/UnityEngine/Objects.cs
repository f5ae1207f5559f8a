// Stand-in for Unity's UnityEngine objects and components (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only the members the game's scripts call. Not Unity's own
// code; Host.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal readonly int id = ++s_NextId;
        internal bool destroyed;
        string m_Name;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) { return Alive(a) ? (object)a == (object)b : !Alive(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>Clones a GameObject with its components and children into the running scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be cloned here; a Component fails the cast, unlike Unity,
            // which clones the component's object and returns the copied component.
            GameObject copy = ((GameObject)original).Clone(map);
            foreach (Object o in map.Values)
                if (o is Component c) c.Remap(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The clone is always activated, unlike Unity, where the instance keeps the original's
            // active state.
            copy.SetActive(true);
            Host.Join(copy);
            return copy;
        }

        /// <summary>
        /// Destroying a component destroys its whole GameObject here, unlike Unity, which removes
        /// just that component.
        /// </summary>
        public static void Destroy(Object obj) { Host.doomed.Add(obj is Component c ? c.gameObject : (GameObject)obj); }

        /// <summary>
        /// The mark goes on the root, so the whole hierarchy is kept, while Unity acts only on root
        /// objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target is Component c ? c.gameObject : (GameObject)target).transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, keep;
        bool m_Active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool join)
        {
            this.name = name;
            AddComponent<Transform>();
            if (join) Host.Join(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy { get { return m_Active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            bool was = activeInHierarchy;
            m_Active = value;
            if (inScene && !Host.building && was != activeInHierarchy) Host.Activated(this, value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (inScene && !Host.building && activeInHierarchy) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        /// <summary>Self first, then children depth first, active objects only.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            if (activeInHierarchy)
                foreach (GameObject go in Subtree(true))
                    foreach (Component c in go.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        internal List<GameObject> Subtree(bool activeOnly)
        {
            var list = new List<GameObject> { this };
            foreach (Transform child in transform.children)
                if (!activeOnly || child.gameObject.activeSelf) list.AddRange(child.gameObject.Subtree(activeOnly));
            return list;
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false) { tag = tag, layer = layer, m_Active = m_Active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.local = transform.local;
            for (int i = 1; i < components.Count; i++)
            {
                Component c = components[i].Copy();
                c.gameObject = copy;
                copy.components.Add(c);
                map[components[i]] = c;
            }
            foreach (Transform child in transform.children)
            {
                Transform t = child.gameObject.Clone(map).transform;
                t.m_Parent = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        internal virtual Component Copy()
        {
            // A shallow copy, so list and array fields are shared with the original, unlike
            // Unity's Instantiate, which gives the clone its own.
            var c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b) b.awoken = b.started = false;
            return c;
        }

        /// <summary>Points a clone's fields at the clone's own objects, as Unity does for references inside a prefab.</summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(this, mapped);
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        /// <summary>Stops FixedUpdate, Update and LateUpdate only; OnEnable/OnDisable follow it.</summary>
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) Host.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName)); }

        public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }

        public void Invoke(string methodName, float time) { Host.AddTimer(this, methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddTimer(this, methodName, time, repeatRate); }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 local;
        Vector3 m_Euler;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        internal Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        /// <summary>World position; a child keeps its offset from the parent, scaled by the parent's scale.</summary>
        public Vector3 position
        {
            // The parent's rotation is ignored, unlike Unity, where a child's position turns with
            // its parent.
            get { return m_Parent == null ? local : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, local); }
            set
            {
                if (m_Parent == null) { local = value; return; }
                Vector3 s = m_Parent.lossyScale, d = value - m_Parent.position;
                local = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        /// <summary>Angles are kept in 0..360, so -25 reads 335.</summary>
        public Vector3 eulerAngles
        {
            get { return m_Euler; }
            set { m_Euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

        public Quaternion rotation { get { return new Quaternion(m_Euler); } set { eulerAngles = value.euler; } }

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }

        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = p;
            if (p != null) p.children.Add(this);
            // Only world position is kept; localScale is left as it was, so world scale changes
            // with the new parent, unlike Unity, which keeps world scale too.
            position = world;
        }

        /// <summary>Moves in self space: rotated by z, not scaled.</summary>
        public void Translate(Vector3 translation)
        {
            double a = m_Euler.z * Math.PI / 180.0;
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            position += new Vector3(translation.x * c - translation.y * s, translation.x * s + translation.y * c, translation.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(m_Euler.x + xAngle, m_Euler.y + yAngle, m_Euler.z + zAngle);
        }
    }
}

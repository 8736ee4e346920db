// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the messages (Awake, Start, Update, ...) that the player
// loop in PlayerLoop.cs sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    [Flags]
    public enum HideFlags { None = 0, DontSave = 52 }

    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o)
        {
            if ((object)o != null) PlayerLoop.QueueDestroy(o);
        }

        // Kept when the scene is unloaded (PlayerLoop.Clear).
        public static void DontDestroyOnLoad(Object o)
        {
            var c = o as Component;
            (c != null ? c.gameObject : (GameObject)o).keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Casts the original to GameObject, so passing a component throws
            // InvalidCastException. Unity instead clones the component's game object and returns
            // the copied component.
            return (T)(Object)((GameObject)(Object)original).Clone(null);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            PlayerLoop.CheckMainThread();
            // Searches only components, so FindObjectsOfType<GameObject>() returns an empty array
            // here, while Unity returns the active game objects.
            return PlayerLoop.Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal virtual Object Copy() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            AddComponent<Transform>();
            PlayerLoop.Objects.Add(this);
        }

        public GameObject() : this("New Game Object") { }

        public string tag { get; set; }
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Activation here only runs Awake on components not yet awoken. Unity also sends OnEnable
        /// on activation and OnDisable on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) AwakeAll();
        }

        void AwakeAll()
        {
            foreach (var c in components.ToArray()) c.AwakeOnce();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.AwakeAll();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) c.AwakeOnce();
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>()
                .Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only. Unity's GameObject.Find also accepts a path such as
            // Parent/Child.
            return PlayerLoop.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        // Copies the object, its components' fields and its children; references to parts of the
        // original stay pointing at the original, as a copy made by hand would.
        internal GameObject Clone(Transform parent)
        {
            // The copy keeps the original name, while Unity's Instantiate appends (Clone) to the
            // name of the root copy.
            var copy = new GameObject(name) { tag = tag, active = active };
            var t = copy.transform;
            t.localPosition = transform.localPosition;
            t.localRotation = transform.localRotation;
            t.localScale = transform.localScale;
            if (parent != null) t.SetParent(parent, false);
            foreach (var c in components.Skip(1))
            {
                var cc = (Component)c.Copy();
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                cc.routines = new List<Coroutine>();
                copy.components.Add(cc);
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.Clone(t);
            if (copy.activeInHierarchy) copy.AwakeAll();
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        internal bool Runs { get { return !destroyed && gameObject.activeInHierarchy && (!(this is Behaviour) || ((Behaviour)this).enabled); } }

        internal void AwakeOnce()
        {
            if (awoken) return;
            awoken = true;
            Send("Awake");
        }

        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        // Calls the message method by name, private or public, declared here or in a base class.
        internal void Send(string message)
        {
            if (!(this is MonoBehaviour)) return;
            var key = new KeyValuePair<Type, string>(GetType(), message);
            MethodInfo method;
            lock (messages)
            {
                if (!messages.TryGetValue(key, out method))
                {
                    for (var t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                        method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    messages[key] = method;
                }
            }
            if (method == null) return;
            try
            {
                method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it sends no message, unlike Unity's enabled property, which
        /// calls OnEnable or OnDisable on a MonoBehaviour when the value changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            routines.Add(c);
            c.Advance();
            return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string name)
        {
            // Looks only at direct children, matched by exact name. Unity's Transform.Find also
            // follows a path like Arm/Hand down the hierarchy.
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            Vector3 ps = p == null ? Vector3.one : p.lossyScale;
            localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var local = Matrix4x4.TRS(localPosition, localRotation, localScale);
                return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
            }
        }

        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 forwardDirection = worldPosition - position;
            if (forwardDirection != Vector3.zero) rotation = Quaternion.LookRotation(forwardDirection, worldUp);
        }
    }
}

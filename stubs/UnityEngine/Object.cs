// Stand-in for the Unity engine (UnityEngine): objects, components, the transform hierarchy and
// Unity's null rule. A plain stand-in that lets the project's scripts run; it renders nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // Unity's null rule: a destroyed object compares equal to null.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) => EngineHost.pendingDestroy.Add(obj);

        public static GameObject Instantiate(GameObject original) => (GameObject)EngineHost.Clone(original.transform)[original];

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject owner = original is Component c ? c.gameObject : (GameObject)(Object)original;
            return (T)EngineHost.Clone(owner.transform)[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        internal bool active = true;
        public int layer;
        public Transform transform { get; internal set; }

        internal GameObject(bool register) { if (register) EngineHost.objects.Add(this); }

        public GameObject(string name, params Type[] components) : this(true)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            transform = (Transform)Attach(rect ? new RectTransform() : new Transform());
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t))
                    AddComponent(t);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsPrefab => prefab || (transform.parent != null && transform.parent.gameObject.IsPrefab);
        internal bool Live => !destroyed && !IsPrefab && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (value == active)
                return;
            active = value;
            if (Live)
                EngineHost.Wake(transform);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (Live)
                EngineHost.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                EngineHost.Call(c, methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled only stores the value in this stub; in Unity, turning it on or off on an
        /// active object calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>A plain parent-offset hierarchy: world values are the parent's plus the local ones.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Unity also rotates and scales localPosition by the parent's rotation and scale; this
            // stub adds the offset unturned and unscaled.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            // The stub subtracts Euler angles, whereas Unity sets localRotation to the inverse of
            // the parent's rotation times the value; the two agree only in simple cases such as
            // turns about a single axis.
            set => localRotation = parent == null ? value : Quaternion.Euler(value.eulerAngles - parent.rotation.eulerAngles);
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        // Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        internal void SetParentRaw(Transform value)
        {
            parentTransform = value;
            value?.children.Add(this);
        }

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector2 sizeDelta { get; set; }
    }
}

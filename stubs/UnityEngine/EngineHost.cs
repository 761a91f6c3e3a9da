// Stand-in for the Unity engine's host loop (UnityEngine): the part Unity plays when it loads a
// scene and runs frames. The host (example, tests) calls Frame, Reset, Quit, MakePrefab, SetScene.
using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Marks an object and its hierarchy as a prefab: outside the scene, it never runs.</summary>
        public static GameObject MakePrefab(GameObject gameObject)
        {
            gameObject.prefab = true;
            return gameObject;
        }

        public static void SetScene(int buildIndex, string name) => SceneManager.SetActive(buildIndex, name);

        /// <summary>One frame: Start for new behaviours, Update, OnAnimatorMove, tweens, then the
        /// deferred destroys and scene change.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Unlike Unity, a frame here runs no FixedUpdate, LateUpdate or coroutine step. Only
            // Start, Update and OnAnimatorMove are sent.
            foreach (MonoBehaviour b in LiveBehaviours())
                if (!b.started && IsLive(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in LiveBehaviours())
                if (b.started && IsLive(b))
                    Call(b, "Update");
            foreach (MonoBehaviour b in LiveBehaviours())
                if (b.started && IsLive(b) && b.GetComponent<Animator>() != null)
                    Call(b, "OnAnimatorMove");
            TweenManager.Update(deltaTime);
            foreach (Object o in pendingDestroy.ToArray())
                DestroyNow(o);
            pendingDestroy.Clear();
            SceneManager.ApplyPending();
            Input.keysUp.Clear();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in LiveBehaviours())
                Call(b, "OnApplicationQuit");
        }

        public static void Reset()
        {
            objects.Clear();
            pendingDestroy.Clear();
            PlayerPrefs.values.Clear();
            TweenManager.tweens.Clear();
            Input.keysUp.Clear();
            Input.mousePosition = Vector3.zero;
            Time.deltaTime = 0;
            SceneManager.SetActive(0, "");
            SceneManager.names.Clear();
            Advertisement.Reset();
        }

        static bool IsLive(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.Live;

        static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.Live)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && IsLive(b))
                            list.Add(b);
            return list;
        }

        internal static T FindLive<T>() where T : Component
        {
            foreach (GameObject g in objects)
                if (g.Live && g.GetComponent<T>() is T c)
                    return c;
            return null;
        }

        // Awake (once) and OnEnable for a component, or for every component of a hierarchy that
        // has just become active.
        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (!(c is Behaviour b) || b.enabled)
                Call(c, "OnEnable");
        }

        internal static void Wake(Transform root)
        {
            if (!root.gameObject.activeSelf)
                return;
            foreach (Component c in root.gameObject.components.ToArray())
                Wake(c);
            foreach (Transform child in root.children.ToArray())
                Wake(child);
        }

        internal static void Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            // An exception from the called method comes out wrapped in TargetInvocationException
            // and stops the rest of the frame. Unity logs such an exception and carries on with
            // the other scripts.
            m?.Invoke(c, args);
        }

        /// <summary>
        /// No OnDisable or OnDestroy message reaches destroyed components here, though Unity sends
        /// both.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in g.components)
                    c.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        /// <summary>Instantiate: copies a hierarchy with its components and their field values,
        /// pointing every reference into the copied hierarchy at the copy. Returns original to copy.</summary>
        internal static Dictionary<Object, Object> Clone(Transform original)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            Transform copy = CloneTree(original, null, map);
            copy.localPosition = original.position;
            copy.localRotation = original.rotation;
            copy.gameObject.name = original.gameObject.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c)
                    Repoint(c, map);
            if (copy.gameObject.Live)
                Wake(copy);
            return map;
        }

        static Transform CloneTree(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject from = source.gameObject;
            var to = new GameObject(true) { name = from.name, layer = from.layer };
            to.active = from.activeSelf;
            map[from] = to;
            foreach (Component c in from.components)
            {
                var copy = (Component)c.ShallowCopy();
                copy.awoken = copy.started = false;
                to.Attach(copy);
                map[c] = copy;
            }
            to.transform = (Transform)map[source];
            to.transform.children = new List<Transform>();
            to.transform.SetParentRaw(parent);
            foreach (Transform child in source.children)
                CloneTree(child, to.transform, map);
            return to.transform;
        }

        static void Repoint(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
                    else if (value is Array array)
                    {
                        var copy = (Array)array.Clone();
                        for (int n = 0; n < copy.Length; n++)
                            if (copy.GetValue(n) is Object e && map.TryGetValue(e, out Object m))
                                copy.SetValue(m, n);
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}

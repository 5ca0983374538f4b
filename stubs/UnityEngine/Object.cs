// Stand-in for the Unity engine: Object, GameObject, Component and Behaviour, only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones a GameObject's whole hierarchy with every component's field values. References into the
        /// cloned hierarchy point at the clone's objects; arrays and lists get their own copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = ((GameObject)(Object)original).Clone(map);
            foreach (Object copy in map.Values)
            {
                if (copy is Component component)
                    component.RemapFields(map);
            }
            clone.EnableBehaviours();
            return (T)(Object)clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            All.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating stops the coroutines of every behaviour below; activating runs Awake
        /// (first time) and OnEnable on them.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive && !value)
            {
                foreach (GameObject g in Hierarchy())
                    foreach (MonoBehaviour b in g.Behaviours())
                        b.StopAllCoroutines();
            }
            else if (!wasActive)
            {
                EnableBehaviours();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                behaviour.Enable();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default;
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            for (int i = 0; i < transform.childCount; i++)
                foreach (GameObject g in transform.GetChild(i).gameObject.Hierarchy())
                    yield return g;
        }

        internal List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (Component c in components)
            {
                if (c is MonoBehaviour b)
                    list.Add(b);
            }
            return list;
        }

        internal void EnableBehaviours()
        {
            foreach (GameObject g in Hierarchy())
            {
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour b in g.Behaviours())
                        b.Enable();
            }
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component c in components)
            {
                if (c == transform)
                    continue;
                Component cc = c.Copy(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Clone(map).transform.Attach(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        /// <summary>
        /// Points the game's own fields at the clone's objects; the stand-in's fields keep theirs.
        /// </summary>
        internal void RemapFields(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(this, Remap(f.GetValue(this), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object clone) ? clone : o;
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++)
                        arrayCopy.SetValue(Remap(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                        listCopy.Add(Remap(item, map));
                    return listCopy;
                default:
                    return value;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}

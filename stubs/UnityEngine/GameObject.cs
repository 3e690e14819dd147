// Stand-in for UnityEngine.GameObject (Unity engine): components, activity, name, tag and the lookups by name and tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool activeCached;
        internal bool keep;
        internal bool asset;
        internal bool assetCached;
        private readonly Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            PlayerLoop.Register(this);
            activeCached = true;
        }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeCached && !destroyed; }
        }

        internal bool Live
        {
            get { return activeCached && !destroyed && !assetCached; }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            activeSelfValue = value;
            PlayerLoop.RefreshActive(this);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in ownTransform.children.ToArray())
            {
                child.gameObject.SetActiveRecursively(state);
            }
            SetActive(state);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type) == null)
                {
                    AddComponent(required.m_Type);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            Cloner.FillDefaults(c);
            components.Add(c);
            PlayerLoop.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectInChildren(this, found);
            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, List<T> found)
        {
            if (!go.activeCached)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.ownTransform.children)
            {
                CollectInChildren(child.gameObject, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            Messages.Send(this, methodName, false, null);
        }

        public void SendMessage(string methodName, object value)
        {
            Messages.Send(this, methodName, true, value);
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.LiveObjects().Find(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.LiveObjects().Find(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.LiveObjects().FindAll(go => go.tag == tag).ToArray();
        }
    }
}

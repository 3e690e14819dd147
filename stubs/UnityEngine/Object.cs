// Stand-in for UnityEngine.Object (Unity engine): identity with Unity's "fake null", Instantiate, Destroy and the scene-wide Find calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value ?? ""; }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return destroyed;
            }
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj)
        {
            PlayerLoop.QueueDestroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            PlayerLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            PlayerLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.Root().gameObject.keep = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object found in PlayerLoop.FindAll(typeof(T)))
            {
                return (T)found;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.FindAll(typeof(T)).ConvertAll(o => (T)o).ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = PlayerLoop.FindAll(type);
            Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++)
            {
                typed[i] = found[i];
            }
            return typed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Instantiate(original, position, rotation);
        }
    }
}

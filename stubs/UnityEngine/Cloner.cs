// Stand-in for Unity's serializer as Instantiate and new components meet it: serialized fields copied (references into the clone remapped) and never left null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component[]> pairs = new List<Component[]>();
            GameObject clone = CloneTree(source, map, pairs);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position ?? source.transform.position;
            clone.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (Component[] pair in pairs)
            {
                CopyFields(pair[0], pair[1], map, 0);
            }
            PlayerLoop.RefreshActive(clone);
            foreach (Component[] pair in pairs)
            {
                PlayerLoop.Added(pair[1]);
            }
            return original is GameObject ? clone : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            GameObject clone = new GameObject(source.name);
            clone.tag = source.tag;
            clone.layer = source.layer;
            clone.activeSelfValue = source.activeSelfValue;
            clone.activeCached = false;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[c] = copy;
                pairs.Add(new[] { c, copy });
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map, pairs);
                childClone.transform.SetParentRaw(clone.transform);
            }
            return clone;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map, depth));
            }
        }

        private static object Copy(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (type.IsValueType || value is string || depth > 7)
            {
                return value;
            }
            if (type.IsArray)
            {
                Array array = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i), type.GetElementType(), map, depth + 1), i);
                }
                return copy;
            }
            if (IsList(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Copy(item, type.GetGenericArguments()[0], map, depth + 1));
                }
                return list;
            }
            object instance = Create(value.GetType());
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }

        // Unity's serializer never leaves a serialized string, list, array or serializable class null.
        internal static void FillDefaults(object target)
        {
            Fill(target, 0);
        }

        private static void Fill(object target, int depth)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                Type t = f.FieldType;
                if (t.IsValueType || typeof(Object).IsAssignableFrom(t) || f.GetValue(target) != null)
                {
                    continue;
                }
                if (t == typeof(string))
                {
                    f.SetValue(target, "");
                }
                else if (t.IsArray)
                {
                    f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                }
                else if (IsList(t))
                {
                    f.SetValue(target, Activator.CreateInstance(t));
                }
                else if (depth < 7)
                {
                    object instance = Create(t);
                    Fill(instance, depth + 1);
                    f.SetValue(target, instance);
                }
            }
        }

        private static object Create(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
        }

        private static FieldInfo[] SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] cached))
            {
                return cached;
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool marked = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (marked && !f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType, 0))
                    {
                        fields.Add(f);
                    }
                }
            }
            return fieldCache[type] = fields.ToArray();
        }

        private static bool Serializable(Type t, int depth)
        {
            if (t.Namespace != null && t.Namespace.StartsWith("System") && t != typeof(string) && !t.IsPrimitive && !IsList(t) && !t.IsArray)
            {
                return false;
            }
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && depth == 0 && Serializable(t.GetElementType(), 1);
            }
            if (IsList(t))
            {
                return depth == 0 && Serializable(t.GetGenericArguments()[0], 1);
            }
            if (t.IsValueType)
            {
                return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
            }
            return t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(t);
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }
    }
}

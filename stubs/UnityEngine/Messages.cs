// Stand-in for Unity's message dispatch: methods found by name (public or private, 0 or 1 argument), as Unity calls Awake, Update, SendMessage...
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int arguments)
        {
            var key = (type, name, arguments);
            if (cache.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == arguments && !m.ContainsGenericParameters)
                    {
                        found = m;
                        break;
                    }
                }
            }
            cache[key] = found;
            return found;
        }

        internal static void Call(Component target, string name)
        {
            Invoke(target, Find(target.GetType(), name, 0), null);
        }

        internal static bool Send(GameObject go, string name, bool hasArgument, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed)
                {
                    continue;
                }
                MethodInfo m = hasArgument ? Find(c.GetType(), name, 1) : null;
                if (m != null && Accepts(m, value))
                {
                    Invoke(c, m, new[] { value });
                    received = true;
                    continue;
                }
                m = Find(c.GetType(), name, 0);
                if (m != null)
                {
                    Invoke(c, m, null);
                    received = true;
                }
            }
            return received;
        }

        internal static void Broadcast(string name, object value)
        {
            foreach (Behaviour b in PlayerLoop.behaviours.ToArray())
            {
                if (b.awoken && !b.destroyed && b.gameObject.Live)
                {
                    MethodInfo m = Find(b.GetType(), name, 1);
                    if (m != null && Accepts(m, value))
                    {
                        Invoke(b, m, new[] { value });
                    }
                }
            }
        }

        private static bool Accepts(MethodInfo method, object value)
        {
            Type parameter = method.GetParameters()[0].ParameterType;
            return value == null ? !parameter.IsValueType : parameter.IsInstanceOfType(value);
        }

        internal static object Invoke(Component target, MethodInfo method, object[] arguments)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                object result = method.Invoke(target, arguments);
                if (result is IEnumerator routine && target is MonoBehaviour behaviour)
                {
                    behaviour.StartCoroutine(routine);
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }
}

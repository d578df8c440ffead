// Stand-in for Unity's engine: finding a script's methods by name, as SendMessage, Invoke and the player loop do.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool, Type), MethodInfo> found = new Dictionary<(Type, string, bool, Type), MethodInfo>();

        // The instance method of that name, public or private, on the type or a base below MonoBehaviour:
        // with a value, one whose single parameter accepts it, else one with no parameters.
        internal static MethodInfo Find(Type type, string methodName, bool hasValue, object value)
        {
            Type valueType = hasValue && value != null ? value.GetType() : null;
            (Type, string, bool, Type) key = (type, methodName, hasValue, valueType);
            MethodInfo method;
            if (found.TryGetValue(key, out method))
                return method;
            List<MethodInfo> named = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == methodName && !m.IsGenericMethodDefinition)
                        named.Add(m);
            if (hasValue)
                method = named.Find(m => m.GetParameters().Length == 1 && Accepts(m.GetParameters()[0].ParameterType, value));
            if (method == null)
                method = named.Find(m => m.GetParameters().Length == 0);
            found[key] = method;
            return method;
        }

        static bool Accepts(Type parameterType, object value)
        {
            if (parameterType.IsByRef)
                return false;
            if (value == null)
                return !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null;
            return parameterType.IsInstanceOfType(value);
        }
    }
}

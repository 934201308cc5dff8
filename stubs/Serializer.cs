// Stand-in for the Unity engine's serializer, as far as the scripts rely on it: serialized fields of
// plain [Serializable] classes, strings and arrays are never null, and a copy made by Instantiate
// takes the template's serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Serializer
    {
        /// <summary>
        /// Filling stops below this depth, which is shallower than the limit of ten nested levels
        /// where Unity's serializer stops.
        /// </summary>
        private const int MaxDepth = 7;

        /// <summary>
        /// Fills the null serialized fields as the engine's serializer does.
        /// </summary>
        public static void Populate(object target, int depth = 0)
        {
            if (depth > MaxDepth) return;
            foreach (var field in SerializedFields(target.GetType()).Where(f => f.GetValue(target) is null))
            {
                var type = field.FieldType;
                if (type == typeof(string)) field.SetValue(target, string.Empty);
                else if (type.IsArray) field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                else if (IsPlainSerializable(type))
                {
                    var value = New(type);
                    Populate(value, depth + 1);
                    field.SetValue(target, value);
                }
            }
        }

        public static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var field in SerializedFields(from.GetType()))
            {
                field.SetValue(to, Copy(field.GetValue(from), map));
            }
        }

        private static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null or string or ValueType:
                    return value;
                case Object obj:
                    return map.TryGetValue(obj, out var mapped) ? mapped : obj;
                case Delegate call:
                    return call.Target is Object target && map.TryGetValue(target, out var newTarget)
                        ? Delegate.CreateDelegate(call.GetType(), newTarget, call.Method)
                        : call;
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    for (var i = 0; i < array.Length; i++) arrayCopy.SetValue(Copy(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) listCopy.Add(Copy(item, map));
                    return listCopy;
            }
            // A class that isn't serializable is passed on as the same reference, so the copy
            // shares it with the template; Unity doesn't serialize such a field, so its clone
            // keeps what its own construction gave it.
            if (!IsPlainSerializable(value.GetType())) return value;
            var copy = New(value.GetType());
            CopyFields(value, copy, map);
            return copy;
        }

        private static bool IsPlainSerializable(Type type) =>
            type.IsClass && !type.IsAbstract && type.IsSerializable && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type);

        private static object New(Type type) =>
            type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) is { } constructor
                ? constructor.Invoke(null)
                : RuntimeHelpers.GetUninitializedObject(type);

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t is not null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsInitOnly && !field.IsNotSerialized && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
                    {
                        yield return field;
                    }
                }
            }
        }
    }
}

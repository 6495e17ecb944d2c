// Stand-in for the Unity engine (UnityEngine): Unity's serialization rules, internal to the stand-in. Instantiate
// copies serialized fields with them, and AddComponent / JsonUtility.FromJson make null containers non-null with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialized
    {
        const int MaxDepth = 7;

        enum Kind { None, Value, Reference, Array, List, Class }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, Kind> kindCache = new Dictionary<Type, Kind>();

        // Fields Unity serializes: public or [SerializeField] (any field of the stand-in's own components), not
        // static, const, readonly or [NonSerialized], of a type Unity can serialize.
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] cached)) return cached;
            var list = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(flags))
                    if (!f.IsInitOnly && !f.IsNotSerialized && KindOf(f.FieldType) != Kind.None
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                        list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        static Kind KindOf(Type type)
        {
            if (kindCache.TryGetValue(type, out Kind kind)) return kind;
            if (type.IsValueType || type == typeof(string)) kind = Kind.Value;
            else if (typeof(Object).IsAssignableFrom(type)) kind = Kind.Reference;
            else if (type.IsArray) kind = type.GetArrayRank() == 1 && KindOf(type.GetElementType()) != Kind.None ? Kind.Array : Kind.None;
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                kind = KindOf(type.GetGenericArguments()[0]) != Kind.None ? Kind.List : Kind.None;
            else if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type)
                     && !(type.Namespace ?? "").StartsWith("System", StringComparison.Ordinal))
                kind = Kind.Class;
            return kindCache[type] = kind;
        }

        // Copies the serialized fields of one object onto another; references found in map point to their copies.
        internal static void CopyFields(object from, object to, IDictionary<Object, Object> map, int depth = 0)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
                f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map, depth));
        }

        // Makes null arrays, lists and [Serializable] objects in the serialized fields non-null, as a load does.
        internal static void Normalize(object obj) => CopyFields(obj, obj, null);

        static object Copy(object value, Type type, IDictionary<Object, Object> map, int depth)
        {
            switch (KindOf(type))
            {
                case Kind.Reference:
                    return value is Object o && map != null && map.TryGetValue(o, out Object copy) ? copy : value;
                case Kind.Array:
                {
                    Type element = type.GetElementType();
                    var from = (Array)value;
                    Array to = Array.CreateInstance(element, from?.Length ?? 0);
                    for (int i = 0; i < to.Length; i++) to.SetValue(Copy(from.GetValue(i), element, map, depth), i);
                    return to;
                }
                case Kind.List:
                {
                    Type element = type.GetGenericArguments()[0];
                    var to = (IList)Activator.CreateInstance(type);
                    if (value != null)
                        foreach (object item in (IList)value) to.Add(Copy(item, element, map, depth));
                    return to;
                }
                case Kind.Class:
                {
                    if (depth >= MaxDepth) return value;
                    object to = Activator.CreateInstance(type, true);
                    CopyFields(value ?? to, to, map, depth + 1);
                    return to;
                }
                default:
                    return value;
            }
        }
    }
}

// Stand-in for Unity's serializer as Instantiate and JsonUtility use it: which fields it keeps, and
// the copy of an object hierarchy that Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        private static readonly Dictionary<(Type, bool), FieldInfo[]> Cache = new Dictionary<(Type, bool), FieldInfo[]>();

        /// <summary>
        /// Public and [SerializeField] fields, base classes' private ones included; not static,
        /// readonly, const or [NonSerialized], and of a type the serializer can hold. Without
        /// engineFields the walk stops at the engine's own classes (what JsonUtility writes).
        /// </summary>
        internal static FieldInfo[] Of(Type type, bool engineFields)
        {
            if (Cache.TryGetValue((type, engineFields), out var found))
            {
                return found;
            }

            var fields = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                if (!engineFields && typeof(Object).IsAssignableFrom(t) && (t.Namespace ?? string.Empty).StartsWith("UnityEngine"))
                {
                    break;
                }

                foreach (var field in t.GetFields(flags))
                {
                    if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }

                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField), true)) && CanHold(field.FieldType))
                    {
                        fields.Add(field);
                    }
                }
            }

            found = fields.ToArray();
            Cache[(type, engineFields)] = found;
            return found;
        }

        /// <summary>
        /// Primitives, strings, enums, Unity objects (by reference), [Serializable] classes and
        /// structs, and one-level arrays and lists of those.
        /// </summary>
        internal static bool CanHold(Type type)
        {
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && CanHoldElement(type.GetElementType());
            }

            if (IsList(type))
            {
                return CanHoldElement(type.GetGenericArguments()[0]);
            }

            return CanHoldElement(type);
        }

        private static bool CanHoldElement(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }

            if (type.IsArray || IsList(type) || type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }

            return type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? string.Empty).StartsWith("System");
        }

        internal static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>
        /// A new instance through the parameterless constructor when there is one (so field
        /// initializers run), else an uninitialized one.
        /// </summary>
        internal static object New(Type type)
        {
            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }
    }

    /// <summary>
    /// Instantiate: a new instance of each component, serialized fields copied, [Serializable] values
    /// copied deep, references into the copied hierarchy pointed at the copies.
    /// </summary>
    internal static class Cloner
    {
        private const int MaxDepth = 10;

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!original)
            {
                throw new ArgumentException("Nothing to copy: the original is null or destroyed.");
            }

            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var root = CopyObjects(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map, 0);
            }

            var transform = root.transform;
            if (parent == null)
            {
                transform.position = source.transform.position;
                transform.rotation = source.transform.rotation;
            }
            else
            {
                transform.Link(parent);
                if (worldPositionStays)
                {
                    transform.position = source.transform.position;
                    transform.rotation = source.transform.rotation;
                }
            }

            if (root.activeInHierarchy)
            {
                PlayerLoop.ActiveChanged(root);
            }

            return map[original];
        }

        /// <summary>
        /// The objects and blank components of the copy, each child under its parent's copy.
        /// </summary>
        private static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.transform.GetType(), source.name);
            copy.SetActiveQuietly(source.activeSelf);
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;

            foreach (var component in source.Components)
            {
                if (component is Transform)
                {
                    continue;
                }

                var blank = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(blank);
                map[component] = blank;
            }

            foreach (var child in source.transform.Children)
            {
                CopyObjects(child.gameObject, map).transform.Link(copy.transform);
            }

            return copy;
        }

        private static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> map, int depth)
        {
            foreach (var field in SerializedFields.Of(type, true))
            {
                field.SetValue(target, CopyValue(field.GetValue(source), field.FieldType, map, depth));
            }
        }

        private static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (value == null)
            {
                // A null value stays null on the copy here; Unity's serializer instead gives a
                // null field of a [Serializable] class a new instance on the copy.
                return null;
            }

            if (value is Object obj)
            {
                if (!obj)
                {
                    return null;
                }

                return map.TryGetValue(obj, out var copy) ? copy : obj;
            }

            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return value;
            }

            if (type.IsArray)
            {
                var element = type.GetElementType();
                var source = (Array)value;
                var array = Array.CreateInstance(element, source.Length);
                for (var i = 0; i < source.Length; i++)
                {
                    array.SetValue(CopyValue(source.GetValue(i), element, map, depth), i);
                }

                return array;
            }

            if (SerializedFields.IsList(type))
            {
                var element = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value)
                {
                    list.Add(CopyValue(item, element, map, depth));
                }

                return list;
            }

            if (depth >= MaxDepth)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            var result = type.IsValueType ? Activator.CreateInstance(type) : SerializedFields.New(type);
            CopyFields(value, result, type, map, depth + 1);
            return result;
        }
    }
}

// Stand-in for Unity's Object: names, Instantiate, Destroy at the end of the frame, FindObjectOfType
// over the active scene, and Unity's null for a destroyed object.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string _name = string.Empty;

        internal bool Destroyed;

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        public override string ToString()
        {
            return this ? name + " (" + GetType().FullName + ")" : "null";
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
            {
                return false;
            }

            return Same(this, (Object)other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(Object x, Object y) => Same(x, y);

        public static bool operator !=(Object x, Object y) => !Same(x, y);

        public static implicit operator bool(Object exists) => !Same(exists, null);

        /// <summary>
        /// A destroyed object equals null, as in Unity.
        /// </summary>
        private static bool Same(Object x, Object y)
        {
            var xNull = (object)x == null || x.Destroyed;
            var yNull = (object)y == null || y.Destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }

            return ReferenceEquals(x, y);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, true);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, worldPositionStays);
        }

        /// <summary>
        /// The object goes at the end of the current frame (or of the next one, between frames).
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            PlayerLoop.DestroyLater(obj);
        }

        public static void DestroyImmediate(GameObject obj)
        {
            PlayerLoop.DestroyNow(obj);
        }

        /// <summary>
        /// The first component of type T on an active object of the scene (assets are not searched).
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in PlayerLoop.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }

                if (type.IsInstanceOfType(go))
                {
                    return go;
                }

                var component = go.GetComponent(type);
                if (component != null)
                {
                    return component;
                }
            }

            return null;
        }
    }
}

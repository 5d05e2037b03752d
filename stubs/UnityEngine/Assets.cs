// Stand-in for Unity's assets: ScriptableObject, Sprite (a name only; art is a blank placeholder)
// and Resources.Load, which gives the blank sprite of a name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    public sealed class Sprite : Object
    {
        internal Sprite(string name)
        {
            this.name = name;
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Sprite> Sprites = new Dictionary<string, Sprite>();

        /// <summary>
        /// Sprites only: the blank sprite of that name, the same one for every call.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite) || path == null)
            {
                return null;
            }

            if (!Sprites.TryGetValue(path, out var sprite))
            {
                sprite = new Sprite(path);
                Sprites[path] = sprite;
            }

            return sprite as T;
        }

        internal static void Forget()
        {
            Sprites.Clear();
        }
    }
}

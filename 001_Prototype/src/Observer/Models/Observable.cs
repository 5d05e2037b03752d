/*
 * Holds a value and raises Update with it on every SetValue, even when the value has not changed.
 * Update starts as a no-op handler, so raising it needs no null check.
 */
using System;
using Observer.Interfaces;

namespace Observer.Models
{
    public class Observable<T> : Observer.Interfaces.IObserver<T>
    {
        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public readonly bool DisposeInNewScene;

        public Observable(string uid, bool disposeInNewScene = true)
        {
            DisposeInNewScene = disposeInNewScene;
            Uid = uid;
        }

        public string Uid { get; private set; }
        public T Value { get; private set; }
        public event Action<T> Update = _ => { };

        public void SetValue(T value)
        {
            Value = value;
            Update(Value);
        }

        public void Dispose()
        {
            // Drops every subscriber at once, back to the no-op handler.
            Update = _ => { };
        }
    }
}

// Stand-in for Unity's UnityEvent and UnityAction: listeners added at run time, called in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        /// <summary>
        /// Only listeners added at run time are held; unlike Unity, no persistent listeners set in
        /// the Inspector are kept or called.
        /// </summary>
        private readonly List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => _calls.Add(call);

        /// <summary>
        /// Matches by delegate equality (same target and method).
        /// </summary>
        public void RemoveListener(UnityAction call) => _calls.Remove(call);

        public void RemoveAllListeners() => _calls.Clear();

        public void Invoke()
        {
            foreach (var call in _calls.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => _calls.Add(call);

        public void RemoveAllListeners() => _calls.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (var call in _calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

// Stand-in for Zenject's Signal<TDerived> (with none, one or two parameters): a list of listeners that Fire calls.
using System;
using System.Collections.Generic;

namespace Zenject
{
    /// <summary>
    /// Keeps its listeners in the order they listened; the same delegate is kept once.
    /// Fire calls a copy of the list, so a listener may unlisten while it runs.
    /// </summary>
    public abstract class Signal<TDerived> where TDerived : Signal<TDerived>
    {
        private readonly List<Action> _listeners = new List<Action>();

        public void Listen(Action listener)
        {
            if (!_listeners.Contains(listener))
            {
                _listeners.Add(listener);
            }
        }

        public void Unlisten(Action listener)
        {
            _listeners.Remove(listener);
        }

        public void Fire()
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener();
            }
        }
    }

    public abstract class Signal<TDerived, TParam1> where TDerived : Signal<TDerived, TParam1>
    {
        private readonly List<Action<TParam1>> _listeners = new List<Action<TParam1>>();

        public void Listen(Action<TParam1> listener)
        {
            if (!_listeners.Contains(listener))
            {
                _listeners.Add(listener);
            }
        }

        public void Unlisten(Action<TParam1> listener)
        {
            _listeners.Remove(listener);
        }

        public void Fire(TParam1 p1)
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener(p1);
            }
        }
    }

    public abstract class Signal<TDerived, TParam1, TParam2> where TDerived : Signal<TDerived, TParam1, TParam2>
    {
        private readonly List<Action<TParam1, TParam2>> _listeners = new List<Action<TParam1, TParam2>>();

        public void Listen(Action<TParam1, TParam2> listener)
        {
            if (!_listeners.Contains(listener))
            {
                _listeners.Add(listener);
            }
        }

        public void Fire(TParam1 p1, TParam2 p2)
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener(p1, p2);
            }
        }
    }
}

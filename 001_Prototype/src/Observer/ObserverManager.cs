/*
 * Keeps a registry of observables grouped by type argument and then by string uid, so separate
 * parts of the game reach the same Observable<T> through GetObserver. GetObserver creates and
 * registers an entry on first request, so a reader can ask for a uid before any writer has
 * registered it.
 */
using System;
using System.Collections.Generic;
using LoadLevelManager.Signals;
using Observer.Interfaces;
using Observer.Models;
using Zenject;

namespace Observer
{
    public class ObserverManager
    {
        private readonly UnLoadLevel _unLoadLevel;
        /// <summary>
        /// The outer key is typeof(T) and values are stored as object and cast back in GetObserver,
        /// so an entry is readable only under the same T it was registered with.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<string, object>> _typesObservable = new Dictionary<Type, Dictionary<string, object>>();

        public ObserverManager(UnLoadLevel unLoadLevel)
        {
            _unLoadLevel = unLoadLevel;
        }

        public void RegisterObservable<T>(Observable<T> obj)
        {
            if (obj.DisposeInNewScene)
            {
                // The next scene unload removes this uid, and the listener with it.
                Action remove = null;
                // The delegate refers to itself, so it is declared first; Unlisten needs this same
                // instance to detach it.
                remove = () =>
                {
                    _unLoadLevel.Unlisten(remove);
                    Remove<T>(obj.Uid);
                };
                _unLoadLevel.Listen(remove);
            }

            if (_typesObservable.ContainsKey(typeof(T)))
            {
                // A repeated uid overwrites the earlier entry after the warning instead of
                // throwing.
                if (_typesObservable[typeof(T)].ContainsKey(obj.Uid))
                {
                    D.Warning($"[ObserverManager] Dublicate key added: {obj.Uid}");
                    _typesObservable[typeof(T)][obj.Uid] = obj;
                }
                else
                {
                    _typesObservable[typeof(T)].Add(obj.Uid, obj);
                }

            }
            else
            {
                _typesObservable.Add(typeof(T), new Dictionary<string, object>
                {
                    { obj.Uid, obj }
                });
            }

        }

        /// <summary>
        /// Unlike RegisterObservable, Dictionary.Add here throws on a uid already present, and no
        /// unload handler is attached, so these entries are never removed by this class.
        /// </summary>
        public void RegisterObservables<T>(params Observable<T>[] objects)
        {
            if (_typesObservable.ContainsKey(typeof(T)))
            {
                foreach (var obj in objects)
                {
                    _typesObservable[typeof(T)].Add(obj.Uid, obj);
                }
            }
            else
            {
                var data = new Dictionary<string, object>();
                foreach (var obj in objects)
                {
                    data.Add(obj.Uid, obj);
                }

                _typesObservable.Add(typeof(T), data);
            }



        }

        public Observer.Interfaces.IObserver<T> GetObserver<T>(string uid)
        {
            if (!_typesObservable.ContainsKey(typeof(T)))
            {
                RegisterObservable(new Observable<T>(uid, true));
            }
            else if (!_typesObservable[typeof(T)].ContainsKey(uid))
            {
                RegisterObservable(new Observable<T>(uid, true));
            }

            return (Observer.Interfaces.IObserver<T>)_typesObservable[typeof(T)][uid];
        }

        private void Remove<T>(string uid)
        {
            _typesObservable[typeof(T)].Remove(uid);
        }

    }
}

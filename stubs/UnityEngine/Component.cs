// Stand-in for Unity's Component, Behaviour and MonoBehaviour (with coroutines stepped once a frame).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject Owner;

        /// <summary>
        /// Creation order: the tie-break after [DefaultExecutionOrder].
        /// </summary>
        internal long Id;

        public GameObject gameObject => Owner;

        public Transform transform => Owner.transform;

        public override string name
        {
            get => Owner.name;
            set => Owner.name = value;
        }

        public T GetComponent<T>() => Owner.GetComponent<T>();

        public T[] GetComponents<T>() => Owner.GetComponents<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Owner.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool _enabled = true;

        /// <summary>
        /// On an awake MonoBehaviour of an active object, switching it off raises OnDisable.
        /// </summary>
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }

                _enabled = value;
                PlayerLoop.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool EnableCalled;
        internal bool Started;
        internal readonly List<Coroutine> Routines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine to its first yield now; after that it resumes once a frame, after Update.
        /// Any yielded value (null, 0) waits one frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("No coroutine on '" + name + "': its object is not active.");
                return null;
            }

            var coroutine = new Coroutine { Routine = routine };
            if (PlayerLoop.Step(coroutine))
            {
                Routines.Add(coroutine);
            }

            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator Routine;

        /// <summary>
        /// The frame of its last step.
        /// </summary>
        internal int Frame;

        internal Coroutine()
        {
        }
    }
}

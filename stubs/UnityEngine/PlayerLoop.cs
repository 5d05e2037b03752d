// Stand-in for Unity's engine loop: the scene and its prefab assets, scene loading, the life cycle
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines, animators, deferred
// destroys and the frame clock, driven frame by frame by the host.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 30f;

        public static int FrameCount { get; private set; }

        /// <summary>
        /// Set by the host: builds the named scene's objects.
        /// </summary>
        public static Action<string> SceneBuilder;

        /// <summary>
        /// Root objects, scene and assets, in the order they became roots.
        /// </summary>
        internal static readonly List<GameObject> Roots = new List<GameObject>();

        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Animator> Animators = new List<Animator>();
        private static readonly List<GameObject> PendingDestroy = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<Type, int> Orders = new Dictionary<Type, int>();

        private static long _nextId;
        private static bool _building;
        private static bool _inFrame;
        private static string _pendingScene;

        /// <summary>
        /// Destroys the current scene's objects (assets stay), has SceneBuilder build the named scene
        /// with Awake/OnEnable held back, then wakes every active object in [DefaultExecutionOrder]
        /// order, then creation order.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (var root in Roots.ToArray())
            {
                if (!root.IsAsset)
                {
                    DestroyNow(root);
                }
            }

            PendingDestroy.RemoveAll(o => o.Destroyed);

            _building = true;
            try
            {
                SceneBuilder?.Invoke(name);
            }
            finally
            {
                _building = false;
            }

            var waking = new List<MonoBehaviour>();
            foreach (var go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    waking.AddRange(go.GetComponents<MonoBehaviour>());
                }
            }

            Wake(waking);
        }

        /// <summary>
        /// Marks a root object as an asset (a prefab): out of the scene, never woken, not found,
        /// kept by LoadScene. Children under it belong to it.
        /// </summary>
        public static GameObject Asset(GameObject go)
        {
            go.IsAsset = true;
            return go;
        }

        /// <summary>
        /// One frame: clock, Start, Update, coroutines, tweens, animators, LateUpdate, deferred
        /// destroys, a requested scene load, then the frame's input is cleared.
        /// </summary>
        public static void RunFrame()
        {
            _inFrame = true;
            try
            {
                FrameCount++;
                Input.BeginFrame();

                foreach (var behaviour in Running())
                {
                    if (!behaviour.Started && Runs(behaviour))
                    {
                        behaviour.Started = true;
                        Call(behaviour, "Start");
                    }
                }

                foreach (var behaviour in Running())
                {
                    if (behaviour.Started && Runs(behaviour))
                    {
                        Call(behaviour, "Update");
                    }
                }

                foreach (var behaviour in Running())
                {
                    foreach (var routine in behaviour.Routines.ToArray())
                    {
                        // One started during this frame already ran to its first yield.
                        if (routine.Frame < FrameCount && !behaviour.Destroyed && behaviour.gameObject.activeInHierarchy && !Step(routine))
                        {
                            behaviour.Routines.Remove(routine);
                        }
                    }
                }

                DG.Tweening.DOTween.ManualUpdate(FrameTime, FrameTime);

                Animators.RemoveAll(a => a.Destroyed);
                foreach (var animator in Animators.ToArray())
                {
                    if (!animator.Destroyed && animator.enabled && animator.gameObject.activeInHierarchy && InScene(animator.gameObject))
                    {
                        animator.Step(FrameTime);
                    }
                }

                foreach (var behaviour in Running())
                {
                    if (behaviour.Started && Runs(behaviour))
                    {
                        Call(behaviour, "LateUpdate");
                    }
                }

                while (PendingDestroy.Count > 0)
                {
                    var obj = PendingDestroy[0];
                    PendingDestroy.RemoveAt(0);
                    DestroyNow(obj);
                }

                if (_pendingScene != null)
                {
                    var scene = _pendingScene;
                    _pendingScene = null;
                    LoadScene(scene);
                }
            }
            finally
            {
                Input.EndFrame();
                _inFrame = false;
            }
        }

        /// <summary>
        /// Forgets every object, the clocks, pending input and the prefs held in memory.
        /// </summary>
        public static void Reset()
        {
            foreach (var root in Roots.ToArray())
            {
                foreach (var go in root.Hierarchy())
                {
                    go.Destroyed = true;
                    foreach (var component in go.Components)
                    {
                        component.Destroyed = true;
                    }
                }
            }

            Roots.Clear();
            Behaviours.Clear();
            Animators.Clear();
            PendingDestroy.Clear();
            _pendingScene = null;
            _building = false;
            FrameCount = 0;
            Input.Reset();
            PlayerPrefs.Forget();
            Resources.Forget();
        }

        /// <summary>
        /// SceneManager.LoadScene: at the end of the current frame, or at once between frames.
        /// </summary>
        internal static void RequestLoad(string name)
        {
            if (_inFrame)
            {
                _pendingScene = name;
            }
            else
            {
                LoadScene(name);
            }
        }

        /// <summary>
        /// The scene's objects (not assets), depth first from each root.
        /// </summary>
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (var root in Roots.ToArray())
            {
                if (root.IsAsset || root.Destroyed)
                {
                    continue;
                }

                foreach (var go in root.Hierarchy())
                {
                    yield return go;
                }
            }
        }

        internal static bool InScene(GameObject go)
        {
            if (go.Destroyed)
            {
                return false;
            }

            var top = go.transform;
            while (top.parent != null)
            {
                top = top.parent;
            }

            return !top.gameObject.IsAsset;
        }

        internal static void Register(Component component)
        {
            component.Id = ++_nextId;
            if (component is MonoBehaviour behaviour)
            {
                Behaviours.Add(behaviour);
            }
            else if (component is Animator animator)
            {
                Animators.Add(animator);
            }
        }

        internal static void ComponentAdded(Component component)
        {
            if (component is MonoBehaviour behaviour && !_building && component.gameObject.activeInHierarchy && InScene(component.gameObject))
            {
                Wake(new List<MonoBehaviour> { behaviour });
            }
        }

        /// <summary>
        /// The object became active or inactive in the hierarchy (SetActive or a new parent).
        /// </summary>
        internal static void ActiveChanged(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                if (_building || !InScene(go))
                {
                    return;
                }

                var waking = new List<MonoBehaviour>();
                foreach (var child in go.Hierarchy())
                {
                    if (child.activeInHierarchy)
                    {
                        waking.AddRange(child.GetComponents<MonoBehaviour>());
                    }
                }

                Wake(waking);
            }
            else
            {
                foreach (var child in go.Hierarchy())
                {
                    foreach (var behaviour in child.GetComponents<MonoBehaviour>())
                    {
                        behaviour.Routines.Clear();
                        Disable(behaviour);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour component)
        {
            if (!(component is MonoBehaviour behaviour) || !behaviour.Awoken || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }

            if (!behaviour.enabled)
            {
                Disable(behaviour);
            }
        }

        /// <summary>
        /// Awake (once) then OnEnable, component by component, lower [DefaultExecutionOrder] first.
        /// A component whose object went inactive meanwhile is left asleep.
        /// </summary>
        private static void Wake(List<MonoBehaviour> waking)
        {
            Sort(waking);
            foreach (var behaviour in waking)
            {
                if (behaviour.Destroyed || !behaviour.gameObject.activeInHierarchy || !InScene(behaviour.gameObject))
                {
                    continue;
                }

                if (!behaviour.Awoken)
                {
                    behaviour.Awoken = true;
                    Call(behaviour, "Awake");
                }

                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Enable(behaviour);
                }
            }
        }

        private static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.EnableCalled && !behaviour.Destroyed)
            {
                behaviour.EnableCalled = true;
                Call(behaviour, "OnEnable");
            }
        }

        private static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.EnableCalled)
            {
                behaviour.EnableCalled = false;
                Call(behaviour, "OnDisable");
            }
        }

        internal static void DestroyLater(GameObject go)
        {
            if (go && !PendingDestroy.Contains(go))
            {
                PendingDestroy.Add(go);
            }
        }

        /// <summary>
        /// The object goes with its children: OnDisable, OnDestroy (for woken components), then it
        /// leaves its parent and compares equal to null.
        /// </summary>
        internal static void DestroyNow(GameObject go)
        {
            if (!go)
            {
                return;
            }

            var all = new List<GameObject>(go.Hierarchy());
            foreach (var each in all)
            {
                foreach (var behaviour in each.GetComponents<MonoBehaviour>())
                {
                    behaviour.Routines.Clear();
                    Disable(behaviour);
                }
            }

            foreach (var each in all)
            {
                foreach (var behaviour in each.GetComponents<MonoBehaviour>())
                {
                    if (behaviour.Awoken)
                    {
                        Call(behaviour, "OnDestroy");
                    }
                }
            }

            go.transform.Unlink();
            foreach (var each in all)
            {
                each.Destroyed = true;
                foreach (var component in each.Components)
                {
                    component.Destroyed = true;
                }
            }

            Behaviours.RemoveAll(b => b.Destroyed);
        }

        /// <summary>
        /// The scene's MonoBehaviours in calling order: [DefaultExecutionOrder], then creation.
        /// </summary>
        private static List<MonoBehaviour> Running()
        {
            Behaviours.RemoveAll(b => b.Destroyed);
            var list = new List<MonoBehaviour>();
            foreach (var behaviour in Behaviours)
            {
                if (behaviour.Awoken && InScene(behaviour.gameObject))
                {
                    list.Add(behaviour);
                }
            }

            Sort(list);
            return list;
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.Destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        private static void Sort(List<MonoBehaviour> list)
        {
            list.Sort((a, b) =>
            {
                var order = Order(a.GetType()).CompareTo(Order(b.GetType()));
                return order != 0 ? order : a.Id.CompareTo(b.Id);
            });
        }

        private static int Order(Type type)
        {
            if (!Orders.TryGetValue(type, out var order))
            {
                var attribute = (DefaultExecutionOrder)Attribute.GetCustomAttribute(type, typeof(DefaultExecutionOrder), true);
                order = attribute?.order ?? 0;
                Orders[type] = order;
            }

            return order;
        }

        /// <summary>
        /// Moves a coroutine on by one yield; false once it has finished (or failed).
        /// </summary>
        internal static bool Step(Coroutine routine)
        {
            routine.Frame = FrameCount;
            try
            {
                return routine.Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Calls a parameterless method of that name, public or not, declared by the component's class
        /// or a base class. An exception is logged, and the loop goes on, as in Unity.
        /// </summary>
        internal static void Call(Component component, string method)
        {
            var info = Find(component.GetType(), method);
            if (info == null)
            {
                return;
            }

            try
            {
                info.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static MethodInfo Find(Type type, string method)
        {
            if (Methods.TryGetValue((type, method), out var found))
            {
                return found;
            }

            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethod(method, flags, null, Type.EmptyTypes, null);
            }

            Methods[(type, method)] = found;
            return found;
        }
    }
}

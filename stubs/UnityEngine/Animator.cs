// Stand-in for Unity's Animator: it holds its parameters; what the animation assets would add (root
// motion driven by a float parameter, clips that end in an animation event) the host sets on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<string, int> _integers = new Dictionary<string, int>();
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private readonly List<string> _triggers = new List<string>();

        [SerializeField]
        private string _rootMotionParameter;

        [SerializeField]
        private float _rootMotionSpeed;

        [SerializeField]
        private List<Clip> _clips = new List<Clip>();

        private Clip _playing;
        private float _played;

        /// <summary>
        /// The root motion of the last frame.
        /// </summary>
        public Vector3 deltaPosition { get; private set; }

        public void SetBool(string name, bool value) => _bools[name] = value;

        public void SetFloat(string name, float value) => _floats[name] = value;

        public bool GetBool(string name) => _bools.TryGetValue(name, out var value) && value;

        public float GetFloat(string name) => _floats.TryGetValue(name, out var value) ? value : 0f;

        public void SetInteger(string name, int value) => _integers[name] = value;

        /// <summary>
        /// Stays set until a clip takes it (or, with no clip for it, until the next animator step).
        /// </summary>
        public void SetTrigger(string name)
        {
            if (!_triggers.Contains(name))
            {
                _triggers.Add(name);
            }
        }

        /// <summary>
        /// Each frame (not while a clip plays) the object moves by GetFloat(parameter) * speed *
        /// deltaTime along its forward.
        /// </summary>
        public void SetRootMotion(string parameter, float speed)
        {
            _rootMotionParameter = parameter;
            _rootMotionSpeed = speed;
        }

        /// <summary>
        /// After SetTrigger(trigger) a clip plays for length seconds (no root motion meanwhile),
        /// then method is called on every component of this object that has it.
        /// </summary>
        public void AddEvent(string trigger, float length, string method)
        {
            _clips.Add(new Clip { Trigger = trigger, Length = length, Method = method });
        }

        internal void Step(float deltaTime)
        {
            deltaPosition = Vector3.zero;
            if (_playing == null)
            {
                foreach (var trigger in _triggers)
                {
                    _playing = _clips.Find(c => c.Trigger == trigger);
                    if (_playing != null)
                    {
                        _triggers.Remove(trigger);
                        _played = 0f;
                        break;
                    }
                }
            }

            _triggers.RemoveAll(t => !_clips.Exists(c => c.Trigger == t));

            if (_playing != null)
            {
                _played += deltaTime;
                if (_played >= _playing.Length)
                {
                    var method = _playing.Method;
                    _playing = null;
                    CallOnObject(method);
                }

                return;
            }

            if (string.IsNullOrEmpty(_rootMotionParameter))
            {
                return;
            }

            deltaPosition = transform.forward * (GetFloat(_rootMotionParameter) * _rootMotionSpeed * deltaTime);
            if (CallOnObject("OnAnimatorMove") == 0)
            {
                transform.position += deltaPosition;
            }
        }

        /// <summary>
        /// Calls the method on every enabled MonoBehaviour of this object that has it; returns how many had it.
        /// </summary>
        private int CallOnObject(string method)
        {
            var count = 0;
            foreach (var behaviour in GetComponents<MonoBehaviour>())
            {
                if (behaviour.enabled && PlayerLoop.Find(behaviour.GetType(), method) != null)
                {
                    count++;
                    PlayerLoop.Call(behaviour, method);
                }
            }

            return count;
        }

        [Serializable]
        private class Clip
        {
            public string Trigger;
            public float Length;
            public string Method;
        }
    }

    /// <summary>
    /// A script on an animator state; declared only, nothing here runs state machines.
    /// </summary>
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }
    }
}

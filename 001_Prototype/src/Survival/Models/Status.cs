using System;

namespace Survival.Models
{
    /// <summary>
    /// One player stat, from 0 to its maximum; it starts full.
    /// </summary>
    public class Status
    {
        [Serializable]
        public class Settings
        {
            public string Uid;
            public int Max;
            /// <summary>
            /// Added on every late step; negative to fall.
            /// </summary>
            public int Change;
            /// <summary>
            /// Reported on every late step spent at 0.
            /// </summary>
            public int Damage;
        }

        private readonly Settings _settings;
        private Action<string, int> _listener;

        public Status(Settings settings)
        {
            _settings = settings;
            Value = settings.Max;
        }

        public string Uid => _settings.Uid;

        public int Value { get; private set; }

        public void Apply(int amount)
        {
            Value = Math.Clamp(Value + amount, 0, _settings.Max);
        }

        public void Update()
        {
            Apply(_settings.Change);
            if (Value == 0 && _listener != null)
            {
                _listener(Uid, _settings.Damage);
            }
        }

        public float Normalized() => (float)Value / _settings.Max;

        public void Listen(Action<string, int> listener)
        {
            _listener = listener;
        }

        public void Unlisten()
        {
            _listener = null;
        }
    }
}

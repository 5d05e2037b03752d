using System;
using UnityEngine;

namespace Things.Models
{
    /// <summary>
    /// The kind of a thing, named by its uid; two kinds are the same when their uids are.
    /// </summary>
    [Serializable]
    public class ThingType
    {
        [SerializeField] private string _uid;

        public ThingType(string uid)
        {
            _uid = uid;
        }

        public string Uid => _uid;

        public bool Is(ThingType other) => this == other;

        public static bool operator ==(ThingType a, ThingType b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;
            return a._uid == b._uid;
        }

        public static bool operator !=(ThingType a, ThingType b) => !(a == b);

        public override bool Equals(object obj) => obj is ThingType other && this == other;

        public override int GetHashCode() => _uid == null ? 0 : _uid.GetHashCode();

        public override string ToString() => _uid;
    }
}

using System;

namespace Things.Models
{
    /// <summary>
    /// What an item is: its kind, icon, stacking and what consuming it does.
    /// </summary>
    [Serializable]
    public class Item
    {
        public static readonly ThingType None = new ThingType("None");

        public ThingType Uid;
        /// <summary>
        /// The sprite name.
        /// </summary>
        public string Icon;
        public bool Stackable;
        public int StackSize;
        public Consumption OnConsume = new Consumption();

        /// <summary>
        /// The status changes of one consumed item; Remove takes it away, Replacement (a uid) is
        /// left in its place.
        /// </summary>
        [Serializable]
        public class Consumption
        {
            public int Health;
            public int Hunger;
            public int Thirst;
            public bool Remove;
            public string Replacement;
        }

        public bool Is(ThingType thing) => Uid == thing;
    }
}

using System;

namespace Things.Models
{
    /// <summary>
    /// An amount of one kind of thing.
    /// </summary>
    [Serializable]
    public class Ingredient
    {
        public ThingType Thing;
        public int Amount;
    }
}

using System;

namespace Things.Models
{
    /// <summary>
    /// What a craft takes (ingredients, spent), needs at hand (tools, kept) and makes.
    /// </summary>
    [Serializable]
    public class Recipe
    {
        public string Uid;
        /// <summary>
        /// The sprite name.
        /// </summary>
        public string Icon;
        public Ingredient[] Ingredients;
        public ThingType[] Tools;
        public Ingredient Result;
    }
}

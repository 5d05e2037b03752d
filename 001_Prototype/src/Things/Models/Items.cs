using System.Linq;
using UnityEngine;

namespace Things.Models
{
    /// <summary>
    /// The game's items and recipes.
    /// </summary>
    [CreateAssetMenu(menuName = "Items")]
    public class Items : ScriptableObject
    {
        [SerializeField]
        private Item[] _items;

        [SerializeField]
        private Recipe[] _recipes;

        public Recipe[] Recipes => _recipes;

        /// <summary>
        /// The item of that kind, or null.
        /// </summary>
        public Item Get(ThingType thing) => _items.FirstOrDefault(x => x.Is(thing));
    }
}

/*
 * Plain data for an added item: an icon sprite, a name and optional sub-entries, each with an icon
 * string and a text.
 */
using UnityEngine;

namespace Survival.Views.PrimitiveView.Models
{
    public struct ItemAdd
    {
        public Sprite Icon;
        public string Name;
        public SplashSub[] Subs;

        public ItemAdd(Sprite icon, string name, SplashSub[] subs)
        {
            Icon = icon;
            Name = name;
            Subs = subs;
        }

        /// <summary>
        /// Leaves Subs null, so readers must handle a missing array.
        /// </summary>
        public ItemAdd(Sprite icon, string name)
        {
            Icon = icon;
            Name = name;
            Subs = null;
        }
    }

    public struct SplashSub
    {
        public string Icon;
        public string Text;

        public SplashSub(string icon, string text)
        {
            Icon = icon;
            Text = text;
        }
    }
}

/*
 * A serialized asset that maps activity uids to sprites; Get uses Single, which throws when a uid
 * matches no icon or more than one.
 */
using System.Linq;
using UnityEngine;

namespace Prototype.Activities
{
    [CreateAssetMenu(menuName = "Activity Icons")]
    public class ActivityIcons : ScriptableObject
    {
        [SerializeField]
        private Icon[] _icons;

        [System.Serializable]
        public class Icon
        {
            public string Uid;
            public Sprite Sprite;
        }

        public Sprite Get(string uid)
        {
            return _icons.Single(x => x.Uid == uid).Sprite;
        }
    }

}

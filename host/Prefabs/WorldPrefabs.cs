using Prototype;
using UnityEngine;

namespace Host.Prefabs
{
    /// <summary>
    /// Prefabs of the 3D world: the highlight marker, the zombie and the pickable props.
    /// </summary>
    public static class WorldPrefabs
    {
        public static GameObject Asset(string name)
        {
            return PlayerLoop.Asset(new GameObject(name));
        }

        /// <summary>
        /// The highlight view with its marker, whose animator holds the "Highlight" bool.
        /// </summary>
        public static HighlightView Highlight()
        {
            Animator marker = Asset("_prefab").AddComponent<Animator>();

            HighlightView view = Asset("_highlight").AddComponent<HighlightView>();
            Serialized.Set(view, "_prefab", marker);
            return view;
        }

        /// <summary>
        /// What the man's vision looks for: pickables and zombies.
        /// </summary>
        public static LayerMask VisionMask => (1 << Layers.Pickable) | (1 << Layers.Zombie);

        /// <summary>
        /// The vision that the man carries; the scene's man has one of these as a child.
        /// </summary>
        public static VisionView Vision()
        {
            return Vision(Asset("_vision"));
        }

        public static VisionView Vision(GameObject go)
        {
            VisionView vision = go.AddComponent<VisionView>();
            Serialized.Set(vision, "_mask", VisionMask);
            return vision;
        }

        /// <summary>
        /// A zombie: its view, animator, controller (also its collider) and what can be hit.
        /// </summary>
        public static ZombieView Zombie()
        {
            GameObject root = Asset("_zombie");
            root.layer = Layers.Zombie;

            Animator animator = root.AddComponent<Animator>();
            CharacterController controller = root.AddComponent<CharacterController>();
            controller.center = new Vector3(0f, 1f, 0f);
            root.AddComponent<DestructableComponent>();
            ZombieView view = root.AddComponent<ZombieView>();
            Serialized.Set(view, "_animator", animator);
            return view;
        }

        /// <summary>
        /// A pickable prop yielding the given things and amounts.
        /// </summary>
        public static PickableComponent Pickable(string name, params (string Thing, int Amount)[] things)
        {
            GameObject root = Asset(name);
            root.layer = Layers.Pickable;

            BoxCollider box = root.AddComponent<BoxCollider>();
            box.center = new Vector3(0f, 0.25f, 0f);
            box.size = new Vector3(0.5f, 0.5f, 0.5f);

            PickableComponent pickable = root.AddComponent<PickableComponent>();
            PickableComponent.Things[] items = new PickableComponent.Things[things.Length];
            for (int i = 0; i < things.Length; i++)
            {
                items[i] = new PickableComponent.Things();
                Serialized.Set(items[i], "_thing", new Things.Models.ThingType(things[i].Thing));
                Serialized.Set(items[i], "_amount", things[i].Amount);
            }

            Serialized.Set(pickable, "_things", items);
            Serialized.Set(pickable, "_radius", 1f);
            return pickable;
        }
    }
}

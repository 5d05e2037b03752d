using System.Collections.Generic;
using Acme.Gui;
using Acme.Joys;
using Acme.Localization;
using Cinema;
using Host.Prefabs;
using LoadLevelManager;
using Prototype;
using Prototype.RandomLocations;
using UnityEngine;
using Zenject;

namespace Host
{
    /// <summary>
    /// The game's scene, as its scene file holds it: the canvas and UI root, the man, the camera
    /// rig, the location with its props and zombies, and the installers in a scene context.
    /// </summary>
    public class SceneBuilder
    {
        /// <summary>
        /// Where the pickable of the start lies: in the man's first vision box.
        /// </summary>
        public static readonly Vector3 PickablePosition = new Vector3(0f, 0f, 1f);

        /// <summary>
        /// The zombies' spawn point, beside the man.
        /// </summary>
        public static readonly Vector3 SpawnPosition = new Vector3(2f, 0f, 0f);

        private readonly Assets _assets;

        public SceneBuilder(Assets assets)
        {
            _assets = assets;
        }

        /// <summary>
        /// Builds the objects of the scene of that name (the game has one scene).
        /// </summary>
        public void Build(string name)
        {
            Transform uiRoot = BuildCanvas(out GameObject debug);
            ManView man = BuildMan();
            CameraControls controls = BuildCameraRig(man.transform);
            Location location = BuildLocation();
            BuildDebugTexts(debug, location.transform, controls);
            BuildPickable();
            BuildZombieSpawn(location.transform);
            BuildInstallers(uiRoot, man);
        }

        private static GameObject Root(string name, Vector3 position)
        {
            GameObject go = new GameObject(name);
            go.transform.position = position;
            return go;
        }

        private static GameObject Child(GameObject parent, string name, Vector3 localPosition)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = localPosition;
            return go;
        }

        /// <summary>
        /// The canvas, with the UI root that windows open under and the debug texts.
        /// </summary>
        private static Transform BuildCanvas(out GameObject debug)
        {
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
            canvas.layer = Layers.UI;
            canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            canvas.AddComponent<Canvas>();

            Transform uiRoot = Ui.Child(canvas, "UI").transform;
            debug = Ui.Child(canvas, "Debug");
            return uiRoot;
        }

        /// <summary>
        /// The man: his view, animator (with what its animation assets hold), controller, and
        /// his vision.
        /// </summary>
        private static ManView BuildMan()
        {
            GameObject man = Root("Man", Vector3.zero);

            Animator animator = man.AddComponent<Animator>();
            animator.SetRootMotion("Runing", 4f);
            animator.AddEvent("Pickup", 0.5f, "OnPickUp");
            animator.AddEvent("Melee", 0.5f, "OnMelee");

            CharacterController controller = man.AddComponent<CharacterController>();
            controller.center = new Vector3(0f, 1f, 0f);
            man.AddComponent<AnimatedTarget>();

            ManAnimator manAnimator = man.AddComponent<ManAnimator>();
            Serialized.Set(manAnimator, "_animator", animator);

            ManView view = man.AddComponent<ManView>();
            Serialized.Set(view, "_transform", man.transform);
            Serialized.Set(view, "_animator", manAnimator);

            WorldPrefabs.Vision(Child(man, "Vision", Vector3.zero));
            return view;
        }

        /// <summary>
        /// The camera rig following the man: a root that moves, a handler that turns, and the
        /// two cameras on it.
        /// </summary>
        private static CameraControls BuildCameraRig(Transform man)
        {
            GameObject rig = Root("CameraRig", man.position);
            GameObject handler = Child(rig, "_handler", Vector3.zero);
            Camera perspective = Child(handler, "_persepctive", Vector3.zero).AddComponent<Camera>();
            Camera orthographic = Child(handler, "_orthographic", Vector3.zero).AddComponent<Camera>();

            CameraControls controls = rig.AddComponent<CameraControls>();
            Serialized.Set(controls, "_persepctive", perspective);
            Serialized.Set(controls, "_orthographic", orthographic);
            Serialized.Set(controls, "_handler", handler.transform);
            Serialized.Set(controls, "_amount", new Vector3(0f, 0f, -1f));

            CameraFollow follow = rig.AddComponent<CameraFollow>();
            Serialized.Set(follow, "_camera", perspective);
            Serialized.Set(follow, "_root", rig.transform);
            Serialized.Set(follow, "_follow", man);
            Serialized.Set(follow, "_smooth", 0.25f);

            return controls;
        }

        /// <summary>
        /// The debug texts that show the camera values, the frame rate and the zombie count.
        /// </summary>
        private static void BuildDebugTexts(GameObject debug, Transform zombies, CameraControls controls)
        {
            RefreshAmounts amounts = debug.AddComponent<RefreshAmounts>();
            foreach (string field in new[] { "_fov", "_distance", "_x", "_y", "_fps", "_zombies" })
            {
                Serialized.Set(amounts, field, Ui.Text(debug, field));
            }

            Serialized.Set(amounts, "_zombiesContainer", zombies);
            Serialized.Set(amounts, "_controls", controls);
        }

        /// <summary>
        /// The location that scatters pickable props around the man.
        /// </summary>
        private Location BuildLocation()
        {
            Location location = Root("Location", Vector3.zero).AddComponent<Location>();
            Serialized.Set(location, "_props", _assets.Props);
            Serialized.Set(location, "_count", 10);
            Serialized.Set(location, "_width", 40f);
            Serialized.Set(location, "_height", 40f);
            return location;
        }

        /// <summary>
        /// A prop placed in the scene right in front of the man.
        /// </summary>
        private void BuildPickable()
        {
            GameObject prefab = _assets.Crate.gameObject;
            GameObject pickable = UnityEngine.Object.Instantiate(prefab);
            pickable.name = prefab.name;
            pickable.transform.position = PickablePosition;
        }

        private void BuildZombieSpawn(Transform location)
        {
            GameObject go = Root("ZombieSpawn", Vector3.zero);
            GameObject point = Child(go, "Spawn", SpawnPosition);

            ZombieSpawn spawn = go.AddComponent<ZombieSpawn>();
            Serialized.Set(spawn, "_container", location);
            Serialized.Set(spawn, "_spawns", new[] { point.transform });
            Serialized.Set(spawn, "_zombie", _assets.Zombie);
            Serialized.Set(spawn, "_auto", true);
        }

        /// <summary>
        /// The scene context with its installers, run in this order: level loading, windows,
        /// localization, storages, the game; then the UI prefabs asset.
        /// </summary>
        private void BuildInstallers(Transform uiRoot, ManView man)
        {
            GameObject go = Root("SceneContext", Vector3.zero);

            ManagerInstaller manager = go.AddComponent<ManagerInstaller>();

            GuiInstaller gui = go.AddComponent<GuiInstaller>();
            Serialized.Set(gui, "_uiRoot", uiRoot);

            LocalizationInstaller localization = go.AddComponent<LocalizationInstaller>();
            _assets.Load("Localization.json", localization);

            StorageInstaller storage = go.AddComponent<StorageInstaller>();

            GameInstaller game = go.AddComponent<GameInstaller>();
            Serialized.Set(game, "_manView", man);
            Serialized.Set(game, "_joys", new JoysPlayer());

            SceneContext context = go.AddComponent<SceneContext>();
            context.MonoInstallers = new List<MonoInstaller> { manager, gui, localization, storage, game };
            context.ScriptableObjectInstallers = new List<ScriptableObjectInstaller> { _assets.UiPrefabs };
        }
    }
}

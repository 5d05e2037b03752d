/*
 * Plays the main scene through Play's commands and checks several areas of the game. These are the
 * play-screen buttons, the debug texts, the sight list, the marker, and the camera and stick
 * movement. They also cover the crate pick-up, attacking the zombie and zombie turning. Further
 * tests check the Escape key, scene reload with observables, and the window navigation stack. Each
 * scene test starts a fresh game with Play.Start, where the man stands at the origin, the crate is
 * in sight one unit ahead and one zombie is at x 2. The final test drives NavigationStack with two
 * recording windows instead of the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui;
using ActQueues;
using Containers;
using Containers.Controllers;
using Host;
using LoadLevelManager;
using LoadLevelManager.Signals;
using Observer;
using Observer.Models;
using Prototype;
using Prototype.RandomLocations;
using Things.Models;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsThePlayScreenTheDebugTextsAndTheMan()
        {
            Play.Start();
            string show = Play.Run();

            // Each button's path uses the lowercased name, while its image uses the name as
            // written, e.g. _attack with image Attack.
            foreach (string button in new[] { "Action", "Attack", "Swap", "Inventory", "Craft", "Pause" })
            {
                Assert.Contains("_playScreen(Clone)/_" + button.ToLowerInvariant() + " image " + button + " button on", show);
            }

            Assert.Contains("_playScreen(Clone)/_icon image Pickable", show);
            Assert.Contains("_playScreen(Clone)/_stick image StickArea", show);
            // The "40.00" form relies on Play.Init setting the en-US culture.
            Assert.Contains("Debug/_fov text \"40.00\"", show);
            Assert.Contains("Debug/_distance text \"10.00\"", show);
            Assert.Contains("Debug/_x text \"40°\"", show);
            Assert.Contains("Debug/_y text \"45°\"", show);
            Assert.Matches("Debug/_fps text \".+\"", show);

            Transform location = Object.FindObjectOfType<Location>().transform;
            // The location holds 10 pickables and one zombie, and the zombie counter equals its
            // total number of children.
            Assert.Equal(10, location.GetComponentsInChildren<PickableComponent>().Length);
            Assert.Single(location.GetComponentsInChildren<ZombieView>());
            Assert.Contains("Debug/_zombies text \"" + location.childCount + "\"", show);
            Assert.Contains("target _zombie(Clone) 2.00 0.00 0.00", show);
            Assert.Contains("man 0.00 0.00 0.00 facing 0", show);
            Assert.Contains("sight Crate", show);
        }

        [Fact]
        public void StickRunsTheManThePanMovesTheViewUntilTheStickMovesAgain()
        {
            Play.Start();
            // A pan moves the camera off the man along the x = z diagonal. Thirty more frames
            // leave it where it is, so the view does not drift back on its own.
            Play.Run("pan 200 0", "frames 30");
            Vector3 panned = Play.Camera.position;
            Assert.True(Play.Distance(panned, Play.Man.position) > 0.1f);
            Assert.Equal(panned.x, panned.z, 3);
            Play.Run("frames 30");
            Assert.True(Play.Distance(panned, Play.Camera.position) < 0.001f);

            // Dragging the stick 80 pixels to the right turns the man to facing 135 and moves him.
            // The camera follows him again, so the earlier pan no longer holds.
            string show = Play.Run("down _stick 100 100", "drag _stick 180 100", "frames 30");
            Assert.Contains("facing 135", show);
            Assert.True(Play.Distance(Play.Man.position, Vector3.zero) > 1f);
            Assert.True(Play.Distance(Play.Camera.position, Play.Man.position) < 0.5f);

            // After the stick is released the man has stopped within 150 frames, and both he and
            // the camera stay still for 30 more frames.
            Play.Run("up _stick", "frames 150");
            Vector3 stopped = Play.Man.position;
            Play.Run("frames 30");
            Assert.True(Play.Distance(stopped, Play.Man.position) < 0.01f);
            Assert.True(Play.Distance(Play.Camera.position, Play.Man.position) < 0.01f);
        }

        [Fact]
        public void TheMarkerStandsOnWhatIsFirstInSightAndTheIconNamesItsActivity()
        {
            Play.Start();
            string show = Play.Run();
            // At the start the crate is first in sight, so the marker sits on it at z 1 and the
            // icon shows Pickable.
            Assert.Contains("marker 0.00 0.00 1.00", show);
            Assert.Contains("_icon image Pickable", show);

            // Once the man faces the zombie it comes first in sight, and the marker and icon
            // follow it.
            show = Play.TurnToTheZombie();
            Assert.Contains("sight _zombie(Clone), Crate", show);
            Assert.Contains("marker 2.00 0.00 0.00", show);
            Assert.Contains("_icon image Attack", show);

            // The marker's Highlight flag is read through the private _selection animator.
            Animator marker = (Animator) Serialized.Get(Play.Resolve<HighlightView>(), "_selection");
            Vector3 near = Play.Man.position;
            // Moving the man far away empties the sight list and clears Highlight; moving him back
            // restores it after one frame.
            Play.Man.position = new Vector3(100f, 0f, 100f);
            show = Play.Run("frames 1");
            Assert.Contains("sight -", show);
            Assert.Contains("_icon image Nothing", show);
            Assert.False(marker.GetBool("Highlight"));

            Play.Man.position = near;
            Play.Run("frames 1");
            Assert.True(marker.GetBool("Highlight"));
        }

        [Fact]
        public void PickUpWalksToTheCrateAndPutsItsThingsIntoTheBackpack()
        {
            Play.Start();
            string show = Play.PickUp();

            // The crate object is gone once it is emptied, and the man has walked forward toward
            // it.
            Assert.Null(Commands.Find("Crate"));
            Assert.Contains("sight -", show);
            Assert.True(Play.Man.position.z > 0.2f);
            IStorage backpack = Play.Resolve<StackContainer>().Storage;
            Assert.Equal(
                new[] { "Wood 3", "Stone 1", "Berry 2", "Water 1" },
                backpack.Cells.Take(4).Select(c => c.Thing.Uid + " " + c.Quantity));
        }

        [Fact]
        public void APickUpCutShortByTheStickOrAFullBackpackLeavesTheRestInTheCrate()
        {
            Play.Start();
            StackContainer backpack = Play.Resolve<StackContainer>();
            // A stick push five frames into the pick-up cancels it without an exception, leaving
            // the crate in place and the backpack empty.
            string log = Play.Logged(() => Play.Run("click _action", "frames 5", "down _stick 100 100", "drag _stick 100 150", "frames 2", "up _stick", "frames 60"));
            Assert.DoesNotContain("Exception", log);
            Assert.NotNull(Commands.Find("Crate"));
            Assert.Null(backpack.Head());

            Play.Start();
            backpack = Play.Resolve<StackContainer>();
            ThingType axe = new ThingType("Axe");
            // With 19 Axes held, the pick-up takes only the Wood, and the remaining items stay in
            // the crate in their order.
            backpack.Put(axe, 19);
            Play.PickUp();
            PickableComponent crate = Commands.Find("Crate").GetComponent<PickableComponent>();
            Assert.Equal(3, backpack.Count(new ThingType("Wood")));
            Assert.Equal(new[] { "Stone 1", "Berry 2", "Water 1" }, crate.Items.Select(t => t.Thing.Uid + " " + t.Amount));

            // Freeing the space lets a second pick-up take the rest, and the crate disappears.
            backpack.Remove(axe, 19);
            Play.PickUp();
            Assert.Null(Commands.Find("Crate"));
            Assert.Equal(2, backpack.Count(new ThingType("Berry")));
        }

        [Fact]
        public void AttackKillsTheZombieInSightAndAStickPushClearsTheWalkOrTheSwing()
        {
            Play.Start();
            ActionQueue queue = Play.Resolve<ActionQueue>();
            ZombieView zombie = Object.FindObjectOfType<ZombieView>();

            // Attack with no zombie in sight queues nothing.
            Play.Run("click _attack");
            Assert.Null(queue.Current);

            Play.TurnToTheZombie();
            // Attack first queues a walk to the target; a stick push clears that walk from the
            // queue.
            Play.Run("click _attack");
            Assert.IsType<MoveToAction.Data>(queue.Current);
            Play.Run("down _stick 100 100", "drag _stick 150 150", "frames 2");
            Assert.Null(queue.Current);

            // A swing cut short by the stick after eight frames throws nothing and leaves the
            // zombie alive.
            string log = Play.Logged(() => Play.Run("up _stick", "frames 30", "click _attack", "frames 8", "down _stick 100 100", "drag _stick 150 150", "frames 2", "up _stick", "frames 30"));
            Assert.DoesNotContain("Exception", log);
            Assert.True(zombie.GetComponent<DestructableComponent>().Alive);

            // An attack left alone for 40 frames kills the zombie and disables its view and
            // controller. The zombie is then marked dead and drops out of the sight list.
            Play.Run("click _attack");
            string show = Play.Run("frames 40");
            Assert.False(zombie.GetComponent<DestructableComponent>().Alive);
            Assert.False(zombie.enabled);
            Assert.False(zombie.GetComponent<CharacterController>().enabled);
            Assert.Contains("target _zombie(Clone) 2.00 0.00 0.00 facing 90 dead", show);
            Assert.DoesNotMatch("sight .*_zombie", show);

            // Attack on a dead zombie queues nothing.
            Play.Run("click _attack");
            Assert.Null(queue.Current);
        }

        [Fact]
        public void ZombiesTurnTowardTheManEveryTwentiethFrame()
        {
            Play.Start();
            Transform zombie = Object.FindObjectOfType<ZombieView>().transform;
            // With _step set to 1, the man is placed at (2, 0, -5), straight behind the zombie at
            // (2, 0, 0) along -z. The zombie's full turn toward him is therefore a yaw of 180.
            Serialized.Set(zombie.GetComponent<ZombieView>(), "_step", 1);
            Play.Man.position = new Vector3(2f, 0f, -5f);
            float start = zombie.eulerAngles.y;

            // Nineteen frames leave the yaw unchanged. The twentieth starts the turn, and nine
            // more frames reach 180 within one degree.
            Play.Run("frames 19");
            Assert.Equal(start, zombie.eulerAngles.y);
            Play.Run("frames 1");
            Assert.NotEqual(start, zombie.eulerAngles.y);
            Assert.NotEqual(180f, zombie.eulerAngles.y, 1f);
            Play.Run("frames 9");
            Assert.Equal(180f, zombie.eulerAngles.y, 1f);
        }

        [Fact]
        public void EscapeClosesAnOpenWindowAndDoesNothingOnThePlayScreen()
        {
            Play.Start();
            // Escape on the play screen changes nothing.
            string show = Play.Run("key Escape");
            Assert.Contains("_playScreen(Clone)/_inventory", show);

            show = Play.Run("click _inventory");
            Assert.Contains("_backpackView(Clone)", show);
            show = Play.Run("key Escape");
            Assert.DoesNotContain("_backpackView(Clone)", show);
            Assert.Contains("_playScreen(Clone)/_inventory", show);

            // After Escape closes the backpack, the play screen takes input again, so Craft opens
            // its window.
            show = Play.Run("key Escape", "click _craft");
            Assert.Contains("_craftingView(Clone)", show);
        }

        [Fact]
        public void LoadingALevelFiresUnLoadLevelFirstAndDropsItsObservables()
        {
            Play.Start();
            UnLoadLevel unLoad = Play.Resolve<UnLoadLevel>();
            // The observer manager is tied to this UnLoadLevel. The second constructor argument
            // decides which observable is dropped on a scene load (true) and which is kept
            // (false).
            ObserverManager observers = new ObserverManager(unLoad);
            Observable<int> scene = new Observable<int>("score", true);
            Observable<int> kept = new Observable<int>("best", false);
            observers.RegisterObservable(scene);
            observers.RegisterObservable(kept);
            Assert.Same(scene, observers.GetObserver<int>("score"));

            ManView man = Object.FindObjectOfType<ManView>();
            bool sceneWasThere = false;
            // The listener checks that the old man still exists when UnLoadLevel fires, i.e. the
            // signal comes before the old scene is torn down. It uses the platform's truthiness
            // check, which is false once an object is destroyed.
            unLoad.Listen(() => sceneWasThere = man && Object.FindObjectOfType<ManView>() == man);

            Play.Resolve<LevelManager>().LoadScene(Game.SceneName);

            Assert.True(sceneWasThere);
            // After the load the old man is destroyed and a new one exists. The scene-bound
            // observable has been replaced, while the kept one is still the same instance.
            Assert.False(man);
            Assert.NotNull(Object.FindObjectOfType<ManView>());
            Assert.NotSame(scene, observers.GetObserver<int>("score"));
            Assert.Same(kept, observers.GetObserver<int>("best"));
        }

        [Fact]
        public void NavigationStackHidesShowsAndPopsWindowsInOrder()
        {
            List<string> log = new List<string>();
            NavigationStack stack = new NavigationStack();
            Window root = new Window("root", log);
            Window bag = new Window("bag", log);
            Window popUp = new PopUp("popUp", log);

            // The second push of root adds no log entry. Pushing a window hides the one below, but
            // pushing a popup only unlistens it. The first pop closes the popup and listens the
            // window below again, and the second pop closes bag and shows root. The third pop adds
            // nothing to the log.
            stack.Push(root);
            stack.Push(root);
            stack.Push(bag);
            stack.Push(popUp);
            stack.Pop();
            stack.Pop();
            stack.Pop();
            Assert.Equal(
                new[] { "root show", "root hide", "bag show", "bag unlisten", "popUp show", "popUp close", "bag listen", "bag close", "root show" },
                log);

            // Pushing bag with that second argument throws; Assert.Throws matches Exception
            // exactly, not a subclass.
            Assert.Throws<Exception>(() => stack.Push(bag, "InventoryInfo"));
        }

        /// <summary>
        /// Records each call as "name action" in a shared list. Hide and Close run onComplete at
        /// once, so the stack continues within the same call.
        /// </summary>
        private class Window : IWindowManager
        {
            private readonly string _name;
            private readonly List<string> _log;

            public Window(string name, List<string> log)
            {
                _name = name;
                _log = log;
            }

            public void Show() => _log.Add(_name + " show");

            public void Hide(Action onComplete)
            {
                _log.Add(_name + " hide");
                onComplete();
            }

            public void Close(Action onComplete)
            {
                _log.Add(_name + " close");
                onComplete();
            }

            public void Listen() => _log.Add(_name + " listen");

            public void Unlisten() => _log.Add(_name + " unlisten");
        }

        /// <summary>
        /// Differs from Window only by IPopUp, which makes the stack unlisten the window beneath
        /// instead of hiding it.
        /// </summary>
        private class PopUp : Window, IPopUp
        {
            public PopUp(string name, List<string> log) : base(name, log)
            {
            }
        }
    }
}

/*
 * Drives the backpack screen and the survival status through the Play helper, then checks the
 * storage classes directly. Play.Run takes text commands such as click, dragto and frames, and
 * returns a text dump of the scene that the asserts search. Play.Cell(panel, k) reads the k-th
 * cell of a panel, counting from 1, as "Thing quantity", with " *" while the cell is selected. The
 * first five tests share the scene state that Play.Start sets up, and most of them call
 * Play.PickUp. The last three build Status, CellContainer, StackContainer and SuperStorage by
 * hand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Containers.Controllers;
using Containers.Models;
using Survival.Models;
using Survival.Signals;
using Things.Models;
using Xunit;

namespace Tests
{
    public class BackpackTests
    {
        /// <summary>
        /// Panel names as Play.Cell and the selectors use them: the inventory panel holds the
        /// backpack cells and the info panel holds the equipment cells.
        /// </summary>
        private const string Backpack = "_inventoryPanel";
        private const string Equipment = "_infoPanel";

        /// <summary>
        /// The uids these ThingTypes carry are what cell texts and GetThingTypes report.
        /// </summary>
        private static readonly ThingType Wood = new ThingType("Wood");
        private static readonly ThingType Axe = new ThingType("Axe");

        [Fact]
        public void InventoryShowsTheBackpackCellsBesideThePlayerInfo()
        {
            Play.Start();
            Play.PickUp();
            string show = Play.Run("click _inventory");

            // Each cell is drawn as a Cell image under its panel's clone, so these counts give 20
            // backpack cells and 4 equipment cells.
            Assert.Equal(20, Regex.Matches(show, @"_inventoryPanel\(Clone\)/_items/_prefab\(Clone\) image Cell").Count);
            Assert.Equal(4, Regex.Matches(show, @"_infoPanel\(Clone\)/_items/_prefab\(Clone\) image Cell").Count);
            // After PickUp the backpack's first four cells are filled and the fifth is still
            // empty.
            Assert.Equal(
                new[] { "Wood 3", "Stone 1", "Berry 2", "Water 1", "" },
                Enumerable.Range(1, 5).Select(k => Play.Cell(Backpack, k)));
            Assert.Equal("", Play.Cell(Equipment, 1));
            Assert.Contains("_infoPanel(Clone)/_playerName text \"Player\"", show);
            Assert.Contains("_infoPanel(Clone)/_level text \"1\"", show);
            Assert.Contains("_infoPanel(Clone)/_health image HealthBar", show);
            Assert.Contains("_infoPanel(Clone)/_healthAmount text \"100\"", show);
            Assert.Contains("_infoPanel(Clone)/_hunger text \"93\"", show);
            Assert.Contains("_infoPanel(Clone)/_thirst text \"87\"", show);
        }

        [Fact]
        public void SelectedThingsMoveByClickOrDragCombineAndSwapButNotOntoTakenEquipment()
        {
            Play.Start();
            Play.PickUp();
            // Put counts cells from 0 while the UI counts from 1, so index 5 is backpack cell 6,
            // which shows "Wood 9" below.
            Play.Resolve<CellContainer>().Put(5, Wood, 9);
            Play.Run("click _inventory");

            // With nothing selected, clicking an empty equipment cell changes nothing.
            Play.Run("click _infoPanel/_items/_prefab#1");
            Assert.Equal("", Play.Cell(Equipment, 1));
            Play.Run("click _inventoryPanel/_items/_prefab#2");
            Assert.Equal("Stone 1 *", Play.Cell(Backpack, 2));
            // A click on an empty target moves the selected thing there and empties its source.
            Play.Run("click _infoPanel/_items/_prefab#1");
            Assert.Equal("Stone 1", Play.Cell(Equipment, 1));
            Assert.Equal("", Play.Cell(Backpack, 2));

            Play.Run("dragto _inventoryPanel/_items/_prefab#1 _infoPanel/_items/_prefab#2");
            Assert.Equal("Wood 3", Play.Cell(Equipment, 2));
            Assert.Equal("", Play.Cell(Backpack, 1));

            // Dragging onto an equipment cell that is already taken is refused, and both cells
            // stay as they were.
            Play.Run("dragto _inventoryPanel/_items/_prefab#6 _infoPanel/_items/_prefab#2");
            Assert.Equal("Wood 3", Play.Cell(Equipment, 2));
            Assert.Equal("Wood 9", Play.Cell(Backpack, 6));
            // Dragging from equipment onto the same kind combines up to the stack size of 10: Wood
            // 9 takes 1 and becomes 10, which leaves 2 of the 3 in the equipment cell.
            Play.Run("dragto _infoPanel/_items/_prefab#2 _inventoryPanel/_items/_prefab#6");
            Assert.Equal("Wood 10", Play.Cell(Backpack, 6));
            Assert.Equal("Wood 2", Play.Cell(Equipment, 2));

            // A selected backpack thing clicked onto a taken equipment cell is refused, so Stone
            // and Berry both stay put.
            Play.Run("click _inventoryPanel/_items/_prefab#3", "click _infoPanel/_items/_prefab#1");
            Assert.Equal("Stone 1", Play.Cell(Equipment, 1));
            Assert.Equal("Berry 2", Play.Cell(Backpack, 3));
            // The other way round, from equipment to a taken backpack cell, the two things swap.
            Play.Run("click _infoPanel/_items/_prefab#1", "click _inventoryPanel/_items/_prefab#3");
            Assert.Equal("Berry 2", Play.Cell(Equipment, 1));
            Assert.Equal("Stone 1", Play.Cell(Backpack, 3));

            // A drag moves Water even while cell 3 is selected, and afterwards cell 3 shows no
            // selection mark.
            Play.Run("click _inventoryPanel/_items/_prefab#3", "dragto _inventoryPanel/_items/_prefab#4 _inventoryPanel/_items/_prefab#7");
            Assert.Equal("Water 1", Play.Cell(Backpack, 7));
            Assert.Equal("", Play.Cell(Backpack, 4));
            Assert.Equal("Stone 1", Play.Cell(Backpack, 3));
        }

        [Fact]
        public void ClickingASelectedFoodAgainConsumesIt()
        {
            Play.Start();
            Play.PickUp();
            PlayerStatus status = Play.Resolve<PlayerStatus>();
            // Draining both stats first leaves room below the maximum, so the full gain from
            // eating or drinking shows instead of being clamped.
            status.Hunger.Apply(-500);
            status.Thirst.Apply(-500);
            List<string> consumed = new List<string>();
            Play.Resolve<Consume>().Listen(item => consumed.Add(item.Uid.Uid));
            Play.Run("click _inventory");

            int hunger = status.Hunger.Value;
            // The first click selects the Berry and the second consumes one. The -2 here and the
            // -4 for thirst match one step of the per-step fall (hunger 1, thirst 2, as the status
            // test shows) for each of the two commands.
            Play.Run("click _inventoryPanel/_items/_prefab#3", "click _inventoryPanel/_items/_prefab#3");
            Assert.Equal("Berry 1", Play.Cell(Backpack, 3));
            Assert.Equal(hunger + 200 - 2, status.Hunger.Value);

            int thirst = status.Thirst.Value;
            Play.Run("click _inventoryPanel/_items/_prefab#4", "click _inventoryPanel/_items/_prefab#4");
            // Drinking turns the Water into an EmptyBottle rather than emptying the cell.
            Assert.Equal("EmptyBottle 1", Play.Cell(Backpack, 4));
            Assert.Equal(thirst + 300 - 4, status.Thirst.Value);

            // Stone is not consumable, so clicking it twice leaves it as it is, and the Consume
            // signal has only reported Berry and Water.
            Play.Run("click _inventoryPanel/_items/_prefab#2", "click _inventoryPanel/_items/_prefab#2");
            Assert.Equal("Stone 1", Play.Cell(Backpack, 2));
            Assert.Equal(new[] { "Berry", "Water" }, consumed);
        }

        [Fact]
        public void StatusFallsEachStepDamagesHealthAtZeroAndHoldsWhilePaused()
        {
            Play.Start();
            PlayerStatus status = Play.Resolve<PlayerStatus>();
            List<string> died = new List<string>();
            Play.Resolve<Die>().Listen(died.Add);
            int hunger = status.Hunger.Value;
            int thirst = status.Thirst.Value;

            // Ten frames take 10 from hunger and 20 from thirst, so hunger falls 1 per step and
            // thirst falls 2.
            Play.Run("frames 10");
            Assert.Equal(hunger - 10, status.Hunger.Value);
            Assert.Equal(thirst - 20, status.Thirst.Value);

            // While Pause carries true the stats hold their values.
            Play.Resolve<Pause>().Fire(true);
            Play.Run("frames 10");
            Assert.Equal(hunger - 10, status.Hunger.Value);
            Play.Resolve<Pause>().Fire(false);

            status.Hunger.Apply(-1000);
            status.Thirst.Apply(-1000);
            // With both stats at zero, health goes from 100 to 80 over ten frames and nothing has
            // died yet. Forty more frames would take more than the 80 that is left, so health
            // stops at 0 and Die reports "Thirst" first.
            Play.Run("frames 10");
            Assert.Equal(80, status.Health.Value);
            Assert.Empty(died);
            Play.Run("frames 40");
            Assert.Equal(0, status.Health.Value);
            Assert.Equal("Thirst", died.First());
        }

        [Fact]
        public void CloseLogsTheLookTimeAndThePlayScreenIsBack()
        {
            Play.Start();
            Play.Run("click _inventory");
            string show = null;
            // Logged captures what is logged while the close click runs, and the closure keeps the
            // scene dump that the click returns.
            string log = Play.Logged(() => show = Play.Run("click _close"));

            Assert.Contains("[Analytics] window.look.InventoryInfo {Time=5}", log);
            Assert.DoesNotContain("_backpackView(Clone)", show);
            Assert.Contains("_playScreen(Clone)/_inventory", show);
        }

        [Fact]
        public void StatusStaysWithinZeroAndItsMaximumAndReportsDamageAtZero()
        {
            // Max 10, a change of -4 on each Update and a damage of 2 reported at zero.
            Status status = new Status(new Status.Settings { Uid = "Hunger", Max = 10, Change = -4, Damage = 2 });
            List<string> reports = new List<string>();
            status.Listen((uid, amount) => reports.Add(uid + " " + amount));

            // The value ends at the maximum of 10.
            status.Apply(5);
            Assert.Equal(10, status.Value);
            // Two updates take it from 10 to 6 to 2, which is still above zero, so nothing is
            // reported.
            status.Update();
            status.Update();
            Assert.Equal(2, status.Value);
            Assert.Empty(reports);
            // 2 - 4 is clamped to 0, and each of these updates ends at zero, so each reports the
            // uid with its Damage of 2.
            status.Update();
            status.Update();
            Assert.Equal(0, status.Value);
            Assert.Equal(new[] { "Hunger 2", "Hunger 2" }, reports);
            // 3 of a maximum of 10 normalizes to 0.3.
            status.Apply(3);
            Assert.Equal(0.3f, status.Normalized(), 3);
        }

        [Fact]
        public void CellsCombineUpToTheStackSizeSwapOtherKindsAndRefuseWhatDoesNotFit()
        {
            Play.Start();
            CellContainer cells = new CellContainer(new Storage(new Storage.Settings { Uid = "Test", Size = 3 }), Play.Resolve<Items>());
            Cell[] c = cells.Storage.Cells;

            // 11 is more than the stack size of 10, so the whole put is refused; 7 fits.
            Assert.False(cells.Put(0, Wood, 11));
            Assert.True(cells.Put(0, Wood, 7));
            Assert.True(cells.Put(1, Wood, 6));
            // Combining pulls from cell 1 into cell 0 until cell 0 is full: 7 + 3 = 10, which
            // leaves 6 - 3 = 3. Run again with cell 0 already full, it still returns true and
            // moves nothing.
            Assert.True(cells.SwapOrCombine(0, c[1]));
            Assert.Equal((10, 3), (c[0].Quantity, c[1].Quantity));
            Assert.True(cells.SwapOrCombine(0, c[1]));
            Assert.Equal((10, 3), (c[0].Quantity, c[1].Quantity));

            // A second Axe can't go into a taken cell, Axe can't go onto Wood, index 3 is past the
            // 3 cells, and a cell can't swap with itself. Different kinds do swap.
            Assert.True(cells.Put(2, Axe));
            Assert.False(cells.Put(2, Axe));
            Assert.False(cells.Put(1, Axe));
            Assert.False(cells.Put(3, Wood));
            Assert.False(cells.SwapOrCombine(0, c[0]));
            Assert.True(cells.SwapOrCombine(2, c[1]));
            Assert.Equal("Wood 3", c[2].Thing.Uid + " " + c[2].Quantity);
            Assert.Equal("Axe 1", c[1].Thing.Uid + " " + c[1].Quantity);
        }

        [Fact]
        public void StacksFillUpThenOverflowIntoEmptyCellsAndRefuseWhenFull()
        {
            Play.Start();
            StackContainer stack = new StackContainer(new Storage(new Storage.Settings { Uid = "Test", Size = 3 }), Play.Resolve<Items>());
            Cell[] c = stack.Storage.Cells;

            // Item.None and a quantity of 0 are refused. 7 + 8 fills cell 0 to 10 and puts the
            // remaining 5 into cell 1.
            Assert.False(stack.Put(Item.None));
            Assert.False(stack.Put(Wood, 0));
            Assert.True(stack.Put(Wood, 7));
            Assert.True(stack.Put(Wood, 8));
            Assert.Equal((10, 5), (c[0].Quantity, c[1].Quantity));
            // The Axe takes the last empty cell, so a second Axe has nowhere to go, while Wood
            // still has 5 of room in cell 1.
            Assert.True(stack.Put(Axe));
            Assert.False(stack.IsEnoughSpace(Axe));
            Assert.False(stack.Put(Axe));
            Assert.True(stack.IsEnoughSpace(Wood, 5));
            Assert.False(stack.IsEnoughSpace(Wood, 6));
            // Put of 6 returns false, yet cell 1 has gone from 5 to 10 afterwards.
            Assert.False(stack.Put(Wood, 6));
            Assert.Equal((10, 10), (c[0].Quantity, c[1].Quantity));

            // 21 is more than the 20 held, so nothing is removed. Removing 15 empties cell 0 (10)
            // and takes 5 from cell 1.
            Assert.False(stack.Remove(Wood, 21));
            Assert.True(stack.Remove(Wood, 15));
            Assert.True(c[0].IsEmpty());
            Assert.Equal(5, stack.Count(Wood));

            // With the storage added, the thing types come back in cell order: Wood from cell 1,
            // then the Axe.
            SuperStorage all = new SuperStorage("All");
            all.Add(stack.Storage);
            Assert.Equal(new[] { "Wood", "Axe" }, all.GetThingTypes().Select(t => t.Uid));
        }
    }
}

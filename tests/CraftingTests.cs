/*
 * Drives the crafting window through Play's command strings and checks three things: the printed
 * scene tree, the analytics log captured from standard error, and the backpack counts. Each test
 * begins with Play.Start, so no state carries from one test to the next. Most tests then call
 * Play.PickUp, which puts the crate's Wood 3 and Stone 1 into the backpack. The expected labels
 * and counts show that the Axe takes Wood 2 and Stone 1, and that the Plank takes Wood 1 and needs
 * an Axe that is kept. The last test calls CraftingQueue.Check directly to pin down how the
 * quantity is applied.
 */
using System.Linq;
using Containers.Controllers;
using Survival.Models;
using Things;
using Things.Models;
using Xunit;

namespace Tests
{
    public class CraftingTests
    {
        /// <summary>
        /// Prefix shared by every craft-info path in the show output; child names such as _name or
        /// _resources/_label are appended to it.
        /// </summary>
        private const string Info = "Canvas/UI/_craftingView(Clone)/_secondary/_craftInfo(Clone)/";

        private static readonly ThingType Wood = new ThingType("Wood");
        private static readonly ThingType Stone = new ThingType("Stone");
        private static readonly ThingType Axe = new ThingType("Axe");
        private static readonly ThingType Plank = new ThingType("Plank");

        /// <summary>
        /// Resolves the backpack from the running scene's container on each call, so it only works
        /// after Play.Start.
        /// </summary>
        private static int Count(ThingType thing) => Play.Resolve<StackContainer>().Count(thing);

        [Fact]
        public void CraftShowsTheRecipesAnEmptyInfoAndPausesTheStatus()
        {
            Play.Start();
            Status hunger = Play.Resolve<PlayerStatus>().Hunger;
            string show = Play.Run("click _craft");
            int value = hunger.Value;

            Assert.Contains("_main/_recipes(Clone)/Axe image Axe button on", show);
            Assert.Contains("_main/_recipes(Clone)/Plank image Plank button on", show);
            Assert.Contains(Info + "_name text \"\"", show);
            Assert.DoesNotContain(Info + "_resources", show);
            Assert.DoesNotContain("_playScreen(Clone)", show);
            // Ten frames pass with the crafting view open and hunger does not move; the close test
            // expects the same ten frames to lower it by ten once the view is gone.
            Play.Run("frames 10");
            Assert.Equal(value, hunger.Value);
        }

        [Fact]
        public void APickedRecipeShowsWhatItNeedsAndWhetherItFits()
        {
            Play.Start();
            Play.PickUp();
            string show = Play.Run("click _craft", "click _recipes/Axe");
            Assert.Contains(Info + "_name text \"Axe\"", show);
            Assert.Contains(Info + "_description text \"Chops wood. Needed to cut planks.\"", show);
            Assert.Contains(Info + "_icon image Axe", show);
            // Labels read held/needed: 3 Wood after the pick-up against the Axe's 2 gives "3/2".
            // The expected string joins the icon line and the label line with a newline, because
            // show prints them in that order.
            Assert.Contains(Info + "_resources/_icon image Wood\n" + Info + "_resources/_label text \"3/2\"", show);
            Assert.Contains(Info + "_resources/_icon image Stone\n" + Info + "_resources/_label text \"1/1\"", show);
            Assert.Contains(Info + "_craft image Craft button on", show);

            show = Play.Run("click _recipes/Plank");
            Assert.Contains(Info + "_name text \"Planks\"", show);
            Assert.Contains(Info + "_resources/_icon image Wood\n" + Info + "_resources/_label text \"3/1\"", show);
            // The missing tool is dimmed to alpha 0.70 and its held count 0 is wrapped in a color
            // tag, and one short ingredient is enough to turn Craft off.
            Assert.Contains(Info + "_resources/_icon image Axe alpha 0.70\n" + Info + "_resources/_label text \"<color=#ff0000ff>0</color>/1\"", show);
            Assert.Contains(Info + "_craft image Craft button off", show);

            // Adding this much Stone leaves no room for the result, so the info shows the
            // full-inventory message and drops the Craft button entirely rather than turning it
            // off.
            Play.Resolve<StackContainer>().Put(Stone, 169);
            show = Play.Run("click _recipes/Axe");
            Assert.Contains(Info + "_message text \"Inventory is full\"", show);
            Assert.DoesNotContain(Info + "_craft ", show);
        }

        [Fact]
        public void CraftingSpendsTheIngredientsAndLogsTheItem()
        {
            Play.Start();
            Play.PickUp();
            string show = null;
            // Craft clicked before any recipe is picked crafts and logs nothing; the counts stay
            // at the crate's Wood 3, Stone 1 and no Axe.
            string log = Play.Logged(() => Play.Run("click _craft", "click _craftInfo/_craft"));
            Assert.DoesNotContain("game.craft.item", log);
            Assert.Equal((3, 1, 0), (Count(Wood), Count(Stone), Count(Axe)));

            Play.Run("click _recipes/Axe");
            log = Play.Logged(() => show = Play.Run("click _craftInfo/_craft"));
            Assert.Contains("[Analytics] game.craft.item {item=Axe, quantity=1, ingredients={Wood=2, Stone=1}}", log);
            // Axe costs Wood 2 and Stone 1, so (3, 1, 0) becomes (1, 0, 1).
            Assert.Equal((1, 0, 1), (Count(Wood), Count(Stone), Count(Axe)));
            // Wood is now 1 of the 2 needed, so the label is colored and Craft turns off right
            // after the craft.
            Assert.Contains(Info + "_resources/_label text \"<color=#ff0000ff>1</color>/2\"", show);
            Assert.Contains(Info + "_craft image Craft button off", show);

            // A second click with too little Wood is ignored: no log and the counts are unchanged.
            log = Play.Logged(() => Play.Run("click _craftInfo/_craft"));
            Assert.DoesNotContain("game.craft.item", log);
            Assert.Equal((1, 0, 1), (Count(Wood), Count(Stone), Count(Axe)));
        }

        [Fact]
        public void ThePlankNeedsTheAxeThatIsCraftedFirst()
        {
            Play.Start();
            Play.PickUp();
            string show = Play.Run("click _craft", "click _recipes/Plank");
            Assert.Contains(Info + "_craft image Craft button off", show);

            // Crafting the Axe first and then re-picking Plank refreshes the info: the tool label
            // changes from 0/1 to 1/1 and Craft turns on.
            show = Play.Run("click _recipes/Axe", "click _craftInfo/_craft", "click _recipes/Plank");
            Assert.Contains(Info + "_resources/_icon image Axe\n" + Info + "_resources/_label text \"1/1\"", show);
            Assert.Contains(Info + "_craft image Craft button on", show);

            Play.Run("click _craftInfo/_craft");
            // Plank spends one Wood and keeps the tool: Wood 1 goes to 0, Axe stays 1, and the
            // single craft yields 2 planks.
            Assert.Equal((0, 1, 2), (Count(Wood), Count(Axe), Count(Plank)));
        }

        [Fact]
        public void CloseLogsTheLookTimeLiftsThePauseAndThePlayScreenIsBack()
        {
            Play.Start();
            Status hunger = Play.Resolve<PlayerStatus>().Hunger;
            Play.Run("click _craft");
            string show = null;
            string log = Play.Logged(() => show = Play.Run("click _close"));

            Assert.Contains("[Analytics] window.look.craft {Time=5}", log);
            Assert.DoesNotContain("_craftingView(Clone)", show);
            Assert.Contains("_playScreen(Clone)/_craft", show);
            int value = hunger.Value;
            Play.Run("frames 10");
            Assert.Equal(value - 10, hunger.Value);
        }

        [Fact]
        public void TheQueueNeedsEveryIngredientTimesTheQuantityAndEachTool()
        {
            Play.Start();
            StackContainer backpack = Play.Resolve<StackContainer>();
            CraftingQueue queue = Play.Resolve<CraftingQueue>();
            Recipe[] recipes = Play.Resolve<Items>().Recipes;
            Recipe axe = recipes.Single(r => r.Uid == "Axe");
            Recipe plank = recipes.Single(r => r.Uid == "Plank");

            // An empty backpack, then Wood 3 without Stone, both fail.
            Assert.False(queue.Check(axe, 1));
            backpack.Put(Wood, 3);
            Assert.False(queue.Check(axe, 1));
            backpack.Put(Stone, 1);
            Assert.True(queue.Check(axe, 1));
            // Ingredients are multiplied by the quantity: two Axes need Wood 4 and Stone 2 against
            // the 3 and 1 held.
            Assert.False(queue.Check(axe, 2));
            Assert.False(queue.Check(plank, 1));
            backpack.Put(Axe);
            // The tool is not multiplied: one Axe serves three Planks, which need Wood 3, while
            // four Planks would need Wood 4.
            Assert.True(queue.Check(plank, 3));
            Assert.False(queue.Check(plank, 4));
        }
    }
}

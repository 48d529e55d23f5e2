/*
 * Exercises the brick combinatorics. Bricks linked by successor and predecessor edges are combined
 * into packages that run from a start brick to an end brick. Packages are kept or dropped by
 * whether a set of states fulfils their requirements. Requirements are checked alone as well:
 * one-of-many against all-of-many, and object properties that hold a value. The constructor sets
 * the millimetre catalogue configuration before each test, since that configuration is static and
 * shared across the 007 collection.
 */
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.UserInterface;
using Xunit;

namespace Dravarix.Tests.BaseCatalog
{
    [Collection("007 Catalog")]
    public class CombinatoricsTests
    {
        public CombinatoricsTests() => Millimetres.UseForCatalog();

        [Fact]
        public void PackagesAreCombinedFromStartToEndAndFilteredByTheCheckedNeed()
        {
            var clamped = new PresentProperty("Clamped");
            var start = new StartBrick("Start");
            var clamp = new HelperBrick("Clamp");
            var weld = new HelperBrick("Weld");
            var end = new EndBrick("End");
            // Only the clamp path demands Clamped, so only packages through the clamp depend on
            // the check box.
            clamp.Demand(clamped);
            start.AddSuccessor(clamp);
            start.AddSuccessor(weld);
            clamp.AddSuccessor(end);
            weld.AddSuccessor(end);
            var provider = new FilterablePackageProvider();
            using (var need = new FilteringCheckBox { Property = clamped })
            {
                // The check box's state becomes the need by which the provider's available
                // packages are filtered.
                FilterStateManager.Connect(provider, need);
                // Combining follows successors from the start to the end and gives two rows,
                // through Clamp and through Weld.
                provider.RefillWith(new IBrick[] { start }, SteelPackage.Factory);

                // AllPackages holds both rows whatever the need. The captions are sorted because
                // the combining order is not asserted.
                Assert.Equal(new[] { "Start Clamp End", "Start Weld End" },
                             provider.AllPackages.Select(p => string.Join(" ", p.Bricks.Select(b => b.Caption))).OrderBy(s => s));
                // Unchecked, the box leaves Clamped absent, so only the weld row is available.
                Assert.Equal(new IBrick[] { start, weld, end }, provider.AvailablePackages.Single().Bricks);

                // Checking adds Clamped to the need, so the clamp row becomes available as well.
                need.Checked = true;

                Assert.Equal(2, provider.AvailablePackages.Length);
            }
        }

        [Fact]
        public void ARowIsExtendedBackwardsToEachStartOfItsFirstBrick()
        {
            var central = new HelperBrick("Central");
            var first = new StartBrick("First");
            var second = new StartBrick("Second");
            var end = new EndBrick("End");
            central.AddPredecessor(first);
            central.AddPredecessor(second);
            central.AddSuccessor(end);

            // Central is the only brick given. Combining walks back to each of its two start
            // predecessors and forward to the end, so one package per start is expected.
            var packages = BrickCombiner.GetFor(new IBrick[] { central }, SteelPackage.Factory).ToArray();

            Assert.Equal(new[] { "First", "Second" }, packages.Select(p => p.Bricks.First().Caption).OrderBy(s => s));
            Assert.All(packages, p => Assert.True(p.HasStart() && p.HasEnd()));
        }

        /// <summary>
        /// Each row gives the presence of P0 and P1, whether all members are required, and the
        /// expected result. One present member meets one-of-many but not all-of-many. None present
        /// meets neither, and both present meet all-of-many.
        /// </summary>
        [Theory]
        [InlineData(new[] { true, false }, false, true)]
        [InlineData(new[] { false, false }, false, false)]
        [InlineData(new[] { true, false }, true, false)]
        [InlineData(new[] { true, true }, true, true)]
        public void ManyRequirementsAreMetByOneOrByAllOfTheirMembers(bool[] present, bool all, bool fulfilled)
        {
            var properties = present.Select((_, i) => new PresentProperty("P" + i)).ToArray();
            // The set holds the Present state of each property whose flag is true. For example,
            // {true, false} holds only P0's state.
            var states = new StateSet(properties.Where((_, i) => present[i]).Select(p => (IState)p.Present));
            IRequirement requirement = all
                ? new AllOfManyRequirement(properties)
                : OneOfManyRequirement.CreateDirectOrOneOfMany(properties);

            Assert.Equal(fulfilled, requirement.IsFulfilledBy(states));
        }

        [Fact]
        public void AnObjectRequirementWantsTheObjectInEveryStateAndTheAnyRequirementInOne()
        {
            var material = new ObjectProperty<string>("Material");
            // both holds two material states at once; one holds only S235.
            var both = new StateSet(new IState[] { material.GetState("S235"), material.GetState("S355") });
            var one = new StateSet(new IState[] { material.GetState("S235") });

            // A requirement for S235 fails when a second material is present too, and when no
            // material is present. The any requirement for S355 is met when S355 is among the
            // states.
            Assert.False(material.GetRequirement("S235").IsFulfilledBy(both));
            Assert.True(material.GetRequirement("S235").IsFulfilledBy(one));
            Assert.False(material.GetRequirement("S235").IsFulfilledBy(new StateSet()));
            Assert.True(material.GetAnyRequirement("S355").IsFulfilledBy(both));
        }
    }
}

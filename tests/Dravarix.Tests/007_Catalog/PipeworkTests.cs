/*
 * Builds pipe-clamp assembly kits from registered clamp, rod and item data. It checks which
 * packages a pipe on concrete fulfils, by outside diameter and by how the clamping tolerances let
 * neighbouring clamps widen their ranges. It also checks a pipe-clearance bound that applies only
 * to hanging supports, and that a fullblock family yields single- or double-clamp geometry on
 * request. Every id gets a prefix per test and per theory row because the data registries are
 * static and outlive a single test.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Catalog.Pipework.Fullblock;
using Dravarix.Base.Catalog.Pipework.PipeSize;
using Dravarix.Base.Catalog.Steelwork;
using Xunit;

namespace Dravarix.Tests.BaseCatalog
{
    [Collection("007 Catalog")]
    public class PipeworkTests
    {
        public PipeworkTests() => Millimetres.UseForCatalog();

        /// <summary>
        /// Clamps for 57-63 and 86-92 mm pipes and an M10 rod to concrete, registered as the catalogue data
        /// does, combined into the clamp group's packages.
        /// </summary>
        private static IList<Dravarix.Base.Catalog.Combination.IPackage> CombineClampsAndRods(string id, ClampingToleranceCalculator tolerances)
        {
            // Each tuple gives the clamp's suffix and its minimum and maximum outside diameter.
            // The ranges 57-63 and 86-92 leave a gap of 23 between 63 and 86.
            foreach (var (clamp, min, max) in new[] { ("60", 57.0, 63.0), ("89", 86.0, 92.0) })
            {
                // A virtual part for each clamp, with no item numbers or texts, which the clamp's
                // item lists.
                PartData.Add(id + clamp + "Part", id + clamp + "Clamp", null, PartDescriptionType.Virtual, 0, 0, 0, new Dictionary<ItemNumberType, string>(), new Dictionary<DravarixLanguage, string>());
                // Every clamp gets the same further values, and an M10 rod size with a base height
                // of 40.
                PipeClampData.Add(id + clamp + "Clamp", min, max, 30, 0, false, RodSizes.M10.WithBaseHeight(40));
                ItemDataRegistry.Add(id + clamp, id + "Clamps", null, null, id + clamp + "Part");
            }
            // One M10 rod linkage ending on concrete. PipeEndBricks.Concrete is expected as the
            // last brick of every package.
            PipeLinkageData.Add(id + "Rod", 20, RodSizes.M10, 100, ConnectionType.Single, null, null, null, PipeEndBricks.Concrete);
            ItemDataRegistry.Add(id + "RodItem", id + "Rods", id + "Rod", null);
            var rods = new AssemblyLinkageGroup(id + "Rods", "Rods");
            // Called before rods.Linkages is passed to the clamp group.
            rods.CreateLinkages();
            // The clamp group takes the clamp items of the id+'Clamps' family and the rod
            // linkages, with the given tolerances.
            var clamps = new AssemblyClampGroup(id + "Clamps", "Clamps", ConnectionType.Single, HeightMode.PipeClearance, PipeClasses.SteelPipe, rods.Linkages, tolerances);
            return AssemblyKitPackageFactory.GetFor(new[] { clamps });
        }

        private static StateSet PipeOnConcrete(double outsideDiameter)
        {
            // A need for a pipe support owned by concrete, carrying the pipe's outside diameter as
            // a state.
            var need = new StateSet();
            need.Add(PipeSupportProperties.PipeSupport, SteelConnectionProperties.OwningIsConcrete);
            need.Add(PipeSupportProperties.OutsideDiameter.GetState(outsideDiameter));
            return need;
        }

        [Fact]
        public void EachClampMakesAPackageWithItsRodAndOnlyTheClampThatFitsThePipeIsFulfilled()
        {
            var packages = CombineClampsAndRods("Pw", ClampingToleranceCalculator.ZeroTolerances);

            // The keys of a package's id start with the clamp's item id, up to the first '#'.
            Assert.Equal(new[] { "Pw60", "Pw89" }, packages.Select(p => p.Id.Keys.Split('#')[0]));
            Assert.All(packages, p => Assert.Same(PipeEndBricks.Concrete, p.Bricks.Last()));
            // With zero tolerances, 60.3 lies only in 57-63, and 75 lies in neither range.
            Assert.Equal("Pw60", packages.Single(p => p.IsFulfilledBy(PipeOnConcrete(60.3))).Id.Keys.Split('#')[0]);
            Assert.DoesNotContain(packages, p => p.IsFulfilledBy(PipeOnConcrete(75)));
        }

        /// <summary>
        /// Each row gives the id prefix, the adjustment mode, the maximum gap, and which clamp fits
        /// 74 and 80 mm ('-' for none). Across the gap of 23, ExtendMax gives both diameters to the
        /// 60 clamp. ExtendBoth gives 74 to the 60 clamp and 80 to the 89 clamp. A maximum gap of
        /// 20 leaves both unfitted.
        /// </summary>
        [Theory]
        [InlineData("PwNone", AdjustmentMode.None, 30, "-,-")]
        [InlineData("PwExtendMax", AdjustmentMode.ExtendMax, 30, "60,60")]
        [InlineData("PwExtendBoth", AdjustmentMode.ExtendBoth, 30, "60,89")]
        [InlineData("PwGapTooWide", AdjustmentMode.ExtendBoth, 20, "-,-")]
        public void AdjacentClampsCloseTheGapBetweenThemAsTheGroupAdjusts(string id, AdjustmentMode mode, double maxGap, string clampsFor74And80)
        {
            var packages = CombineClampsAndRods(id, new ClampingToleranceCalculator(0, null, mode, maxGap));

            // Substring takes the two digits after the prefix, such as '60'. SingleOrDefault also
            // fails the test if more than one package fits a diameter.
            var clamps = new[] { 74.0, 80.0 }.Select(d => packages.SingleOrDefault(p => p.IsFulfilledBy(PipeOnConcrete(d)))?.Id.Keys.Substring(id.Length, 2) ?? "-");
            Assert.Equal(clampsFor74And80, string.Join(",", clamps));
        }

        [Fact]
        public void AHeightBoundOnlyForHangingSupportsIsNotMetByAStandingSupportAndMeasuresNoDifferenceThere()
        {
            // The two leading bounds are null; only the bound for hanging supports, 500, is given.
            var requirement = PipeSupportProperties.PipeClearance.Require(null, null, toHanging: 500);
            var standing = new StateSet();
            standing.Add(PipeSupportProperties.IsStanding);
            standing.Add(PipeSupportProperties.PipeClearance.GetState(800));

            Assert.False(requirement.IsFulfilledBy(standing));
            // Standing with a clearance of 800, the support does not fulfil the requirement, and
            // the difference is 0 because the hanging bound does not apply to it.
            Assert.Equal(0, requirement.GetDiffFor(standing));
        }

        [Fact]
        public void AFullblockFamilyAskedForSingleThenDoubleClampsGetsTheDoubleClampTheSecondTime()
        {
            // The clamp and the raiser are both linked to the item PwShoe, which belongs to the
            // family PwShoes that the provider is asked for.
            PipeClampData.Add("PwShoeClamp", 57, 63, 30, 0, false, RodSizes.M10.WithBaseHeight(40));
            PipeClampData.LinkToItem("PwShoeClamp", "PwShoe");
            PipeRaiserData.Add("PwShoeRaiser", 100, 300, null, 120, null, 10, 1);
            PipeRaiserData.LinkToItem("PwShoeRaiser", "PwShoe");
            ItemDataRegistry.Add("PwShoe", "PwShoes", null, null);

            var single = FullblockGeometryProvider.Instance.GetGeometries("PwShoes", ConnectionType.Single).Single();
            var twin = FullblockGeometryProvider.Instance.GetGeometries("PwShoes", ConnectionType.Double).Single();

            // A single connection gives one clamp and a double connection gives two.
            Assert.Equal((1, 2), (single.ClampCount, twin.ClampCount));
        }
    }
}

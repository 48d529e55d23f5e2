/*
 * Combines angle bricks on an HEA profile with anchor palettes into steel packages. It checks
 * their brick order, positions, and the needs they fulfil, plus how relative connector positions
 * turn with the side the profile's top faces. Millimetres holds the static catalogue configuration
 * that each 007 test class sets in its constructor: blueprints by id, identifiers unchanged, and
 * distances in millimetres.
 */
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.Palettes;
using Dravarix.Base.Catalog.Steelwork.Regular;
using Dravarix.Base.Utils;
using Xunit;

namespace Dravarix.Tests.BaseCatalog
{
    /// <summary>
    /// The host's part of the catalogue start: blueprints by id and distances in millimetres.
    /// </summary>
    internal class Millimetres : IConverter<double>
    {
        public static void UseForCatalog()
        {
            CatalogConfiguration.GetBlueprint = id => new BaseBlueprint(id);
            CatalogConfiguration.GetStringIdentifier = id => id;
            AddinConfiguration.DistanceConverter = new Millimetres();
        }

        /// <summary>
        /// Without a format provider, double.TryParse uses the current culture's number format.
        /// </summary>
        public bool TryParse(string text, out double value) => double.TryParse(text, out value);

        /// <summary>
        /// For example, 12.5 becomes '12.5 mm', written with the current culture's number format.
        /// </summary>
        public string Format(double value) => value + " mm";
    }

    [Collection("007 Catalog")]
    public class SteelworkTests
    {
        public SteelworkTests() => Millimetres.UseForCatalog();

        private static IPackage[] CombineAnglesOnHeaWithAnchors(string id, TypedTuple<AngleBrick> angles, AddinProfile hea)
        {
            // Every angle gets the profile as predecessor and the anchor palette as successor, so
            // each package runs profile, angle, anchor, end.
            angles.AddPredecessors(hea);
            // A pair palette with the anchor id id+'Anchor', in a family of its own, id+'Anchors'.
            angles.AddSuccessors(new SteelAnchorPalette(new EndConnectorData(id + "Anchor", PaletteTypes.Pair), null, Identification.AddFamily(id + "Anchors", "Anchors")));
            // The selector is given only the angles. The profile's start brick before them and the
            // end brick after them are reached through the edges set above.
            return new SteelPackageSelector(angles.Cast<IBrick>().ToList()).SteelPackages;
        }

        [Fact]
        public void PackagesRunFromTheProfileThroughAngleAndAnchorToTheOwningSteelThatTheNeedOffers()
        {
            var hea = new AddinProfile("SwHea", "HEA");
            var angles = AngleBrickFactory.GetTopBottomLonely(new SteelworkData("SwAngle"), Identification.AddFamily("SwAngles", "Angles"));

            var packages = CombineAnglesOnHeaWithAnchors("Sw", angles, hea);

            // GetTopBottomLonely gives a top angle and a bottom angle, and each makes a package of
            // its own.
            Assert.Equal("Top,Bottom", string.Join(",", packages.Select(p => ((IPositionedSteelBrick) p.Bricks[1]).Positioning)));
            Assert.All(packages, p => Assert.Equal(new[] { hea.StartBrick, p.Bricks[1], p.Bricks[2], SteelEndBricks.RegularFlatSteel }, p.Bricks));
            // Each anchor takes the position of the angle in front of it.
            Assert.All(packages, p => Assert.Equal(((IPositionedSteelBrick) p.Bricks[1]).Positioning, ((EndConnectorBrick) p.Bricks[2]).Positioning));
            var need = new StateSet();
            // Being attached to the HEA with a regular connection is not enough. Only once the
            // regular flat owning steel is added do both packages fulfil the need.
            need.Add(hea.AsAttached, SteelConnectionProperties.Regular);
            Assert.DoesNotContain(packages, p => p.IsFulfilledBy(need));
            need.Add(OwningProperties.RegularFlat);
            Assert.Equal(2, packages.Count(p => p.IsFulfilledBy(need)));
        }

        [Fact]
        public void APairOfAnglesTakesTheOppositeSeniorAndJuniorAnchors()
        {
            var hea = new AddinProfile("SwPairHea", "HEA");
            var pair = AngleBrickFactory.GetTopDownPair(new SteelworkData("SwPairAngle"), Identification.AddFamily("SwPairAngles", "Angles"));

            var packages = CombineAnglesOnHeaWithAnchors("SwPair", pair, hea);

            // The full pair package has six bricks. The four between its start and its end are
            // expected as senior top and junior bottom, twice.
            var full = packages.Single(p => p.Bricks.Length == 6).Bricks.Skip(1).Take(4).Cast<IPositionedSteelBrick>();
            Assert.Equal(new[] { (BrickType.Senior, Positioning.Top), (BrickType.Junior, Positioning.Bottom), (BrickType.Senior, Positioning.Top), (BrickType.Junior, Positioning.Bottom) },
                full.Select(b => (b.BrickType, b.Positioning)));
        }

        /// <summary>
        /// Each row gives the side the profile's top faces, the connector's side relative to it,
        /// and the expected absolute side. For example, with the top at Top, Right turns to
        /// FirstSide; with the top at CenterBottom, Top turns to Bottom.
        /// </summary>
        [Theory]
        [InlineData(Positioning.Top, RelativePositioning.Right, Positioning.FirstSide)]
        [InlineData(Positioning.CenterBottom, RelativePositioning.Top, Positioning.Bottom)]
        [InlineData(Positioning.CenterNB, RelativePositioning.Left, Positioning.Top)]
        [InlineData(Positioning.SecondSide, RelativePositioning.Bottom, Positioning.FirstSide)]
        public void ConnectorsTurnWithTheSideTheTopOfTheProfileFaces(Positioning top, RelativePositioning connector, Positioning expected)
        {
            Assert.Equal(expected, connector.ToAbsolute(top));
        }
    }
}

using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.Palettes;
using Dravarix.Base.Catalog.Steelwork.Regular;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Stubs.Aveva;
using Xunit;
using AvevaPosition = Aveva.Core.Geometry.Position;

namespace Dravarix.Tests.Construction
{
    public class SteelTests
    {
        /// <summary>
        ///     A frame with a beam along east and a post rising to it from below, both of the catalogue's HEA 200; the catalogue (as the
        ///     customer's would) gives the cutback joint and angles with anchors to flat owning steel as the steel packages. With
        ///     the construction udas on, the post's end joint keeps the beam as its owning.
        /// </summary>
        private static (IAddinSectionElement Beam, IAddinSectionElement Post, IAddinJointElement Joint) PostOnBeam()
        {
            var zone = ConstructionProject.StartWithZone("dravarix-steel-tests");
            ConstructionUdas.DisableConstructionUdas = false;
            var catalogue = HostProject.AddDatabase(15183, DbType.CATA, "DRALAVIK/CATA");
            foreach (var id in new[] { "StCutback", "StAngle", "StAnchor" })
                HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/LIS/CAT/" + id);
            // the HEA 200's P-lines (200 wide, 190 deep) in its profile's P-line set
            var plines = HostProject.Create(catalogue, DbElementTypeInstance.PTSSET, "/LIS/CAT/StHea200-PL");
            foreach (var (key, x, y, axis) in new[] { ("NA", 0, 0, "Y"), ("TOS", 0, 95, "Y"), ("NAGG", 0, 95, "Y"), ("BOS", 0, -95, "-Y"), ("NASS", 0, -95, "-Y"),
                         ("NAL", -100, 0, "-X"), ("NAMM", -100, 0, "-X"), ("NAR", 100, 0, "X"), ("NAAA", 100, 0, "X") })
                HostProject.Create(plines, DbElementTypeInstance.PLINE, null, (DbAttributeInstance.PKEY, key), (DbAttributeInstance.PX, (double)x),
                    (DbAttributeInstance.PY, (double)y), (DbAttributeInstance.PLAX, axis));
            var profile = HostProject.Create(catalogue, DbElementTypeInstance.SPRFILE, "/LIS/CAT/StHea200-P", (DbAttributeInstance.PSTR, plines));
            HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/LIS/CAT/StHea200", (DbAttributeInstance.CATR, profile));
            CutbackJointProvider.Register(CatalogConfiguration.GetBlueprint("StCutback"), true);
            var hea = new AddinProfile("StHea", "HEA");
            hea.AddDefaultAddinConfiguration(200, 190);
            hea.Config.AddToAllOwning(OwningProperties.RegularFlat.Present);
            new ProfileData("StHea200", hea);
            var angles = AngleBrickFactory.GetTopBottomLonely(new SteelworkData("StAngle"), Identification.AddFamily("StAngles", "Angles"));
            angles.AddPredecessors(hea);
            angles.AddSuccessors(new SteelAnchorPalette(new EndConnectorData("StAnchor", PaletteTypes.Pair), null, Identification.AddFamily("StAnchors", "Anchors")));
            CatalogConfiguration.SteelPackageSelector = new SteelPackageSelector(angles.Cast<IBrick>().ToList());

            var frame = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.STRUCTURE, "/St"), DbElementTypeInstance.FRMWORK, "/St/F");
            var beam = (IAddinSectionElement)AvevaElementFactory.GetOrNull(HostProject.Create(frame, DbElementTypeInstance.SCTN, "/Beam",
                (DbAttributeInstance.POSS, AvevaPosition.Create(0, 0, 0)), (DbAttributeInstance.POSE, AvevaPosition.Create(4000, 0, 0))));
            var post = (IAddinSectionElement)AvevaElementFactory.GetOrNull(HostProject.Create(frame, DbElementTypeInstance.SCTN, "/Post",
                (DbAttributeInstance.POSS, AvevaPosition.Create(2000, 0, -2000)), (DbAttributeInstance.POSE, AvevaPosition.Create(2000, 0, 0))));
            beam.Blueprint = post.Blueprint = CatalogConfiguration.GetBlueprint("StHea200");
            var joint = post.CreateJoint(beam, ConnectionSide.End);
            return (beam, post, joint);
        }

        /// <summary>
        ///     The post's end under the beam is a regular connection: its connection point builds the default package as
        ///     fittings of the post at the joint, still short of the beam. The synchronizer for a change of the post manages both girders and the point
        ///     and brings them in step: the post's end meets the beam's bottom (SectionCalculator) and the joint sits there.
        ///     Read again, the joint gives the same package back, in step, linked as the post's end and between the beam's ends.
        /// </summary>
        [Fact]
        public void AJointBetweenTwoSectionsIsBuiltSynchronizedAndReadBack() => ConstructionProject.KeepPlatformResources(() =>
        {
            var (beam, post, joint) = PostOnBeam();

            var point = ConnectionPointFactory.GetOrNull(joint);
            Assert.Equal(ConnectionSide.RegularEnd, point.Data.Side & ConnectionSide.RegularEnd);
            point.ChooseDefault();
            Assert.Equal(new[] { "/LIS/CAT/StAngle", "/LIS/CAT/StAnchor" }, joint.Fittings.Select(f => f.Blueprint.CatalogId));
            Assert.All(joint.Fittings, f => Assert.Equal(((IElement)post).DbElement, ((IElement)f).Owner.DbElement));
            Assert.Equal(CutProvider.FallbackSetting, joint.CutSetting);

            Assert.True(ConnectionPointFactory.GetOrNull(joint).RequiresBuild());

            var synchronizer = SynchronizerFactory.GetForChangesOf(post);
            Assert.Equal(3, synchronizer.ManagedElements.Count());
            Assert.Contains(joint, synchronizer.ManagedElements);
            synchronizer.UpdateAll();
            Assert.True(post.GetNeutralEnd().IsLike(new Position(2000, 0, -95)));
            Assert.True(joint.Position.IsLike(post.GetNeutralEnd()));

            var again = ConnectionPointFactory.GetOrNull(joint);
            Assert.Equal(point.Data.SelectedPackage.Id, again.Data.SelectedPackage.Id);
            Assert.False(again.RequiresBuild());
            Assert.False(again.Data.IsBracing());
            var postGirder = GirderTools.GetConfiguredGirder(post, new[] { again });
            var beamGirder = GirderTools.GetConfiguredGirder(beam, new[] { again });
            Assert.Same(again, postGirder.EndLink);
            Assert.Equal(new[] { again }, beamGirder.BetweenLinks);
            Assert.False(postGirder.RequiresBuild() || beamGirder.RequiresBuild());

            again.Delete();
            Assert.Empty(joint.Fittings);
        });

        /// <summary>
        ///     A brace from the post up to the beam is a bracing at both ends. In the right angle between the post's west face
        ///     and the beam's bottom a start angle stays within 0..90 (the end angle makes up the rest), and a brace of 1000 at
        ///     45 degrees from the corner runs from the post's face to the beam's bottom.
        /// </summary>
        [Fact]
        public void ABraceBetweenTwoSectionsTakesItsAnglesAndEndsFromTheirFaces() => ConstructionProject.KeepPlatformResources(() =>
        {
            var (beam, post, _) = PostOnBeam();
            var brace = (IAddinSectionElement)AvevaElementFactory.GetOrNull(HostProject.Create(((IElement)post).Owner.DbElement, DbElementTypeInstance.SCTN, "/Brace",
                (DbAttributeInstance.POSS, AvevaPosition.Create(2000, 0, -1000)), (DbAttributeInstance.POSE, AvevaPosition.Create(1000, 0, 0))));
            brace.Blueprint = CatalogConfiguration.GetBlueprint("StHea200");
            var start = ConnectionPointFactory.GetOrNull(brace.CreateJoint(post, ConnectionSide.Start)).Data;
            var end = ConnectionPointFactory.GetOrNull(brace.CreateJoint(beam, ConnectionSide.End)).Data;

            Assert.True(start.IsBracing() && end.IsBracing());
            Assert.Equal(new[] { 90.0, 30, 60 }, new[] { BracingTools.GetValidStartAngleByPreferedStartAngle(120, start, end),
                BracingTools.GetValidStartAngleByPreferedStartAngle(30, start, end), BracingTools.GetValidStartAngleByPreferedEndAngle(30, start, end) });
            var ends = BracingTools.GetStartAndEndOfBracingSection(start, end, new Position(2000, 0, 0), 45, 1000);
            Assert.Equal(1900, ends[0].X, 6);
            Assert.Equal(-95, ends[1].Z, 6);
            Assert.Equal(1000, ends[0].Distance(ends[1]), 6);
            Assert.Equal(ends[0].X - ends[1].X, ends[1].Z - ends[0].Z, 6);
        });

        /// <summary>
        ///     A joint of a section whose profile is not in the catalogue has no connection point; the add-in's cutback joints are
        ///     reconstructed with the fallbacks, any other joint by its fittings' identifiers alone.
        /// </summary>
        [Fact]
        public void OnlyCatalogueSectionsHaveConnectionPointsAndOnlyCutbackJointsReconstructWithFallbacks() => ConstructionProject.KeepPlatformResources(() =>
        {
            var zone = ConstructionProject.StartWithZone("dravarix-steel-tests");
            var catalogue = HostProject.AddDatabase(15183, DbType.CATA, "DRALAVIK/CATA");
            var cutback = HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/LIS/CAT/StFreeCutback");
            var foreign = HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/VENDOR/Joint");
            CutbackJointProvider.Register(CatalogConfiguration.GetBlueprint("StFreeCutback"), false);
            var frame = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.STRUCTURE, "/Fr"), DbElementTypeInstance.FRMWORK, "/Fr/F");
            var section = (IAddinSectionElement)AvevaElementFactory.GetOrNull(HostProject.Create(frame, DbElementTypeInstance.SCTN, "/Free"));
            var start = section.CreateJoint(null, ConnectionSide.Start);
            var end = section.CreateJoint(null, ConnectionSide.End);
            HostProject.Set(((IElement)start).DbElement, DbAttributeInstance.SPRE, cutback);
            HostProject.Set(((IElement)end).DbElement, DbAttributeInstance.SPRE, foreign);

            Assert.Null(ConnectionPointFactory.GetOrNull(start));
            Assert.Same(ConnectionReconstructors.DefaultReconstructor, CutbackJointReconstructor.GetReconstructor(start));
            Assert.NotSame(ConnectionReconstructors.DefaultReconstructor, CutbackJointReconstructor.GetReconstructor(end));
        });
    }
}

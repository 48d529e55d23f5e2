using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Helper;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Core
{
    public class ElementTests
    {
        [Fact]
        public void RestraintFoundByNameAndReferenceGetsAHangerWithAPipeClampAndLosesThem()
        {
            var zone = CoreProject.OpenWithZone();
            HostProject.Create(zone, DbElementTypeInstance.RESTRAINT, "/R1", (DbAttributeInstance.FUNC, "GUIDE"));

            var restraint = Assert.IsAssignableFrom<IRestraint>(ElementFactory.GetOrNull("/R1"));
            var byReference = ElementFactory.GetOrNull(restraint.RefNoString);
            Assert.Equal(restraint.DbElement, byReference.DbElement);
            Assert.Equal("GUIDE", restraint.Function);

            var hanger = restraint.CreateHanger();
            hanger.Attributes["NAME"].StringValue = "/H1";
            var clamp = hanger.CreatePipeClamp();

            Assert.True(ElementFactory.TryGet<IHanger>("/H1", out var found));
            Assert.Equal(hanger.DbElement, clamp.Owner.DbElement);
            Assert.IsAssignableFrom<IPipeClamp>(Assert.Single(found.Members));

            clamp.Delete();
            hanger.Delete();
            Assert.False(ElementFactory.Exists("/H1"));
            Assert.Empty(restraint.Members);
        }

        /// <summary>
        ///     A generic section turned by 30 degrees about its axis is turned back by -30: it ends upright again.
        /// </summary>
        [Fact]
        public void AGenericSectionTurnedBackByItsAngleEndsUpright()
        {
            var zone = CoreProject.OpenWithZone();
            var frame = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.STRUCTURE, "/GSt"), DbElementTypeInstance.FRMWORK, "/GSt/F");
            var section = Assert.IsAssignableFrom<IStraightStructuralGenericSection>(AvevaElementFactory.GetOrNull(
                HostProject.Create(frame, DbElementTypeInstance.GENSEC, "/G1")));
            section.CreateSpine(new Position(0, 0, 0), new Position(1000, 0, 0), Direction.Up);
            HostProject.Set(section.DbElement, DbAttributeInstance.BANG, 30.0);
            Assert.False(section.Orientation.Y.IsAlmostSame(Direction.Up));

            section.RotateBy(-30);

            Assert.True(section.Orientation.Y.IsAlmostSame(Direction.Up));
        }

        /// <summary>
        ///     A compound fitting on a panel takes a subfitting at no p-point: it has no section to take the direction from.
        /// </summary>
        [Fact]
        public void ACompoundFittingOnAPanelTakesASubfittingAtNoPPoint()
        {
            var zone = CoreProject.OpenWithZone();
            var frame = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.STRUCTURE, "/PSt"), DbElementTypeInstance.FRMWORK, "/PSt/F");
            var panel = HostProject.Create(frame, DbElementTypeInstance.PANEL, "/Pa1");
            var fitting = Assert.IsAssignableFrom<ICompoundFittingLike>(AvevaElementFactory.GetOrNull(
                HostProject.Create(panel, DbElementTypeInstance.CMFITTING, "/Pa1/F1")));

            var subfitting = fitting.AddSubfitting(mainOffset: 50);

            Assert.Equal(50, subfitting.MainOffset);
            Assert.Equal(((IElement)fitting).DbElement, subfitting.Owner.DbElement);
        }

        /// <summary>
        ///     A subfitting lying along its fitting, which is turned on its panel to face north, faces north too.
        /// </summary>
        [Fact]
        public void ASubfittingOnATurnedPanelFittingTakesTheFittingsOrientation()
        {
            var zone = CoreProject.OpenWithZone();
            var frame = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.STRUCTURE, "/PTSt"), DbElementTypeInstance.FRMWORK, "/PTSt/F");
            var panel = HostProject.Create(frame, DbElementTypeInstance.PANEL, "/PTa1");
            var fitting = Assert.IsAssignableFrom<ICompoundFittingLike>(AvevaElementFactory.GetOrNull(HostProject.Create(panel, DbElementTypeInstance.CMFITTING, "/PTa1/F1",
                (DbAttributeInstance.ORI, Aveva.Core.Geometry.Orientation.Create("X is N and Z is U")))));

            var subfitting = fitting.AddSubfitting();

            Assert.True(subfitting.Orientation.X.IsAlmostSame(Direction.North));
        }

        /// <summary>
        ///     A straight cable tray piece 100 past the first of two path points and 500 long leaves its path 600 past that point.
        /// </summary>
        [Fact]
        public void AStraightCableTrayPieceLeavesAlongItsPathCountedFromItsBasePoint()
        {
            var zone = CoreProject.OpenWithZone();
            var path = HostProject.Create(zone, DbElementTypeInstance.STRUCTURE, "/CPath");
            var start = HostProject.Create(path, DbElementTypeInstance.POINTR, null, (DbAttributeInstance.POS, Aveva.Core.Geometry.Position.Create(0, 0, 0)));
            HostProject.Create(path, DbElementTypeInstance.POINTR, null, (DbAttributeInstance.POS, Aveva.Core.Geometry.Position.Create(1000, 0, 0)));
            var piece = Assert.IsAssignableFrom<ICablingPositioningElement>(AvevaElementFactory.GetOrNull(HostProject.Create(zone, DbElementTypeInstance.CTSTRA, null,
                (DbAttributeInstance.POSREF, start), (DbAttributeInstance.ZDIS, 100.0), (DbAttributeInstance.OLENG, 500.0))));

            Assert.Equal(0, piece.LeavePoint.Position.Distance(new Position(600, 0, 0)), 6);
        }

        /// <summary>
        ///     A section's P-lines, by the names the host gives them, resolve to the model axes the catalogue works on: a name
        ///     to its axis, an alias to the axis it stands for, a name the resolver lacks to a custom axis; each keeps its name.
        /// </summary>
        [Fact]
        public void ASectionsPLinesResolveToTheirModelAxesAndKeepTheirNames()
        {
            var zone = CoreProject.OpenWithZone();
            var frame = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.STRUCTURE, "/St"), DbElementTypeInstance.FRMWORK, "/St/F");
            var section = Assert.IsAssignableFrom<IAddinSectionElement>(AvevaElementFactory.GetOrNull(
                HostProject.Create(frame, DbElementTypeInstance.SCTN, "/S1", (DbAttributeInstance.PLNA, "NA NAT XYZ"))));

            Assert.Equal(new[] { ("NA", ModelAxis.NA), ("NAT", ModelAxis.TOS), ("XYZ", ModelAxis.CUSTOM) },
                section.PLines.Select(p => (p.Identifier.PLineId, p.Identifier.PLineAxis)));
        }
    }
}

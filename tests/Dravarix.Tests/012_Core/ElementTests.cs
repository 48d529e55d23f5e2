using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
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

using Aveva.Core.Database;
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
    }
}

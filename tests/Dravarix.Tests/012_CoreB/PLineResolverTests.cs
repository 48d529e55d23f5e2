using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Data;
using Xunit;

namespace Dravarix.Tests.Core
{
    public class PLineResolverTests
    {
        /// <summary>
        ///     A profile's p-line name resolves to the model axis the catalogue works on, keeping the name as its id.
        /// </summary>
        [Theory]
        [InlineData("TOS", ModelAxis.TOS)]
        [InlineData("NAT", ModelAxis.TOS)]
        [InlineData("RIGH", ModelAxis.NAR)]
        public void KnownPLineResolvesToItsAxis(string name, ModelAxis axis)
        {
            var byName = AvevaPLineResolver.Instance.GetPLineIdentifier(name);

            Assert.Equal(name, byName.PLineId);
            Assert.Equal(axis, byName.PLineAxis);
            Assert.True(AvevaPLineResolver.Instance.TryGetPLineIdentifier(name, out var tried));
            Assert.Equal(byName, tried);
        }

        [Fact]
        public void UnknownPLineIsCustomAndUnmappedOneInvalid()
        {
            var unknown = AvevaPLineResolver.Instance.GetPLineIdentifier("XYZ");

            Assert.Equal("XYZ", unknown.PLineId);
            Assert.Equal(ModelAxis.CUSTOM, unknown.PLineAxis);
            Assert.False(AvevaPLineResolver.Instance.TryGetPLineIdentifier("XYZ", out _));
            Assert.Equal(ModelAxis.CUSTOM, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.INVALID).PLineAxis);
            Assert.Equal(ModelAxis.INVALID, AvevaPLineResolver.Instance.GetPLine(AvevaPLine.INVALID));
        }
    }
}

using Xunit;

namespace Dravarix.Tests
{
    public class BuildTests
    {
        [Fact]
        public void TestAssemblyLoads() => Assert.NotNull(typeof(BuildTests).Assembly);
    }
}

using System.Collections;
using Dravarix.Core.Interop.Design;
using Xunit;

namespace Dravarix.Tests.Interop
{
    public class ViewTests
    {
        /// <summary>
        ///     The view camera as the add-in's PML function hands it over: set through the PML-callable members and read back
        ///     as PML's hashtables (keys 1 to 3), copied by Assign and compared by its text.
        /// </summary>
        [Fact]
        public void AViewTransformSetThroughPmlIsReadBackAndCopied()
        {
            var transform = new NetVolumeViewTransform();
            transform.SetDirection(1, 0, 0);
            transform.SetThrough(100, 200, 300);
            transform.Radius = 5000;

            Assert.Equal(new Hashtable { [1.0] = 1.0, [2.0] = 0.0, [3.0] = 0.0 }, transform.GetDirection());
            Assert.Equal(new Hashtable { [1.0] = 100.0, [2.0] = 200.0, [3.0] = 300.0 }, transform.GetThrough());
            var copy = new NetVolumeViewTransform();
            Assert.NotEqual(transform, copy);
            copy.Assign(transform);
            Assert.Equal(transform, copy);
            Assert.True(transform == copy);
        }
    }
}

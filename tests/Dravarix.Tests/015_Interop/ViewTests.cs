using System.Collections;
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Geometry;
using Dravarix.Core.Interop.Design;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Interop
{
    [Collection("006 Addin")]
    public class ViewTests
    {
        /// <summary>
        ///     In the design module the start's configuration makes the host's main 3D view the add-in's main view: it is
        ///     refreshed and rotated through a position by PML, and its camera, read back through the add-in's PML
        ///     function, turns about that position.
        /// </summary>
        [Fact]
        public void TheMainViewOfTheDesignModuleIsRefreshedAndTurnsAboutAPosition()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                var before = HostProject.Commands.Count;

                Assert.Same(AvevaMainView.Instance, AddinConfiguration.MainView);
                AddinConfiguration.MainView.Refresh();
                AddinConfiguration.MainView.SetRotationThrough(new Position(100, 200, 300));

                var gadget = VolumeView.GetMainViewName();
                var sent = HostProject.Commands.Skip(before).ToList();
                Assert.Contains(gadget + ".refresh()", sent);
                Assert.Contains(sent, c => c.StartsWith("!!gphViews.rotate(" + gadget + ", "));
                var camera = NetVolumeViewTransform.GetFromGadget(gadget);
                Assert.Equal(new Hashtable { [1.0] = 100.0, [2.0] = 200.0, [3.0] = 300.0 }, camera.GetThrough());
            });
        }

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
            copy.IsParallel = false;
            Assert.NotEqual(transform, copy);
        }
    }
}

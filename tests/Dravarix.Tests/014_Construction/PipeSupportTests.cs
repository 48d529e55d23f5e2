using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Core.Elements;
using Dravarix.Tests.Utils;
using Stubs.Aveva;
using Xunit;
using AvevaPosition = Aveva.Core.Geometry.Position;

namespace Dravarix.Tests.Construction
{
    [Collection("011 DravarixLog")]
    public class PipeSupportTests
    {
        public PipeSupportTests() => LogRecorder.Listen();

        /// <summary>
        ///     An attachment of a branch at 2000/0/1000, and the catalogue's resting pipe package; with
        ///     <paramref name="withComponent"/> its catalogue component is in the add-in's catalogue database, its dataset naming
        ///     the design parameters of the atta dataset.
        /// </summary>
        private static (IAddinAttaElement Atta, IPackage Package) PipeWithRestingPackage(string folder, bool withComponent = true)
        {
            var zone = ConstructionProject.StartWithZone(folder);
            if (withComponent)
            {
                var catalogue = HostProject.AddDatabase(15183, DbType.CATA, "DRALAVIK/CATA");
                var dataset = HostProject.Create(catalogue, DbElementTypeInstance.DTSET, "/LIS/CAT/RestingPipe-D");
                foreach (var (key, number) in new[] { ("DN", 1), ("ODA", 2), ("PCDP", 3), ("CLDP", 4) })
                    HostProject.Create(dataset, DbElementTypeInstance.DATA, null, (DbAttributeInstance.PURP, "DESP"), (DbAttributeInstance.DKEY, key), (DbAttributeInstance.NUMB, number));
                var component = HostProject.Create(catalogue, DbElementTypeInstance.SCOMPONENT, "/LIS/CAT/RestingPipe-C", (DbAttributeInstance.DTRE, dataset));
                HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/LIS/CAT/RestingPipe", (DbAttributeInstance.CATR, component));
            }
            var package = PipePackageFactory.GetFor(RestingBricks.RestingPipe).Single();
            PipePackageRegistry.SetPackages(new[] { package });
            PipeBaseTypes.DefaultFallback = PipeBaseTypes.Concrete;

            var branch = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.PIPE, "/P1"), DbElementTypeInstance.BRANCH, "/P1/B1",
                (DbAttributeInstance.HPOS, AvevaPosition.Create(0, 0, 1000)), (DbAttributeInstance.TPOS, AvevaPosition.Create(5000, 0, 1000)));
            HostProject.Create(branch, DbElementTypeInstance.ATTACHMENT, "/A1", (DbAttributeInstance.POS, AvevaPosition.Create(2000, 0, 1000)));
            return ((IAddinAttaElement)ElementFactory.GetOrNull("/A1"), package);
        }

        /// <summary>
        ///     The support of an attachment is built through the builders the construction loader sets: the attachment takes
        ///     the package's catalogue component and the pipe's clearance to its base; read again from the model it is in step.
        /// </summary>
        [Fact]
        public void APipeSupportIsBuiltOnItsAttachmentAndReadBackInStep() => ConstructionProject.KeepPlatformResources(() =>
        {
            var (atta, package) = PipeWithRestingPackage("dravarix-pipesupport-tests");

            var support = PipeSupportFactory.GetFor(atta);
            Assert.True(support.RequiresBuild());
            support.ChoosePackage(package);

            Assert.Equal("/LIS/CAT/RestingPipe", atta.Blueprint.CatalogId);
            Assert.Equal(150, atta.DesignParameter["PCDP"]);
            Assert.Equal(new[] { atta }, support.Data.AllAttas);
            Assert.False(PipeSupportFactory.GetFor(atta).RequiresBuild());
        });

        /// <summary>
        ///     Asked for another clearance to the base, the synchronizer of the attachment finds its support out of step and
        ///     brings it back: the attachment keeps the new clearance.
        /// </summary>
        [Fact]
        public void TheSynchronizerFindsAChangedClearanceAndRebuildsTheSupport() => ConstructionProject.KeepPlatformResources(() =>
        {
            var (atta, package) = PipeWithRestingPackage("dravarix-pipesupport-tests");
            PipeSupportFactory.GetFor(atta).ChoosePackage(package);
            var provider = new FixedPipePackageProvider(package);

            var synchronizer = SynchronizerFactory.GetForChangesOf(atta, provider, 300, PipeBaseTypes.Concrete);
            Assert.True(synchronizer.GetObjectsOfType<IPipeSupport>().Single().RequiresBuild());
            synchronizer.UpdateAll();

            Assert.Equal(300, atta.DesignParameter["PCDP"]);
            Assert.False(SynchronizerFactory.GetForChangesOf(atta, provider, 300, PipeBaseTypes.Concrete).GetObjectsOfType<IPipeSupport>().Single().RequiresBuild());
        });

        /// <summary>A package whose catalogue component is not in the catalogue leaves the attachment as it was and says why.</summary>
        [Fact]
        public void ASupportWhoseComponentIsMissingIsNotBuiltAndSaysWhy() => ConstructionProject.KeepPlatformResources(() =>
        {
            var (atta, package) = PipeWithRestingPackage("dravarix-pipesupport-tests", withComponent: false);

            var support = PipeSupportFactory.GetFor(atta);
            support.ChoosePackage(package);

            Assert.Null(atta.Blueprint);
            Assert.True(LogRecorder.Printed("Error: Could not set CatSpec of Element '/A1' to '/LIS/CAT/RestingPipe' because loading the CatSpec element failed!"));
            Assert.True(PipeSupportFactory.GetFor(atta).RequiresBuild());
        });
    }
}

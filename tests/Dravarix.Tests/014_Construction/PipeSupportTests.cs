using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Catalog;
using Dravarix.Base.Geometry;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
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
        ///     the design parameters of the atta dataset. With <paramref name="floorThickness"/> the construction udas are on and
        ///     the attachment is connected to a floor slab under the pipe, its top at 0.
        /// </summary>
        private static (IAddinAttaElement Atta, IPackage Package) PipeWithRestingPackage(string folder, bool withComponent = true, double? floorThickness = null)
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
            var atta = (IAddinAttaElement)ElementFactory.GetOrNull("/A1");
            if (floorThickness != null)
            {
                ConstructionUdas.DisableConstructionUdas = false;
                var floor = (IPanelLike)AvevaElementFactory.GetOrNull(HostProject.Create(zone, DbElementTypeInstance.PANEL, "/Floor"));
                floor.CreateLoop(floorThickness.Value, (-5000.0).Create(-5000), (5000.0).Create(-5000), (5000.0).Create(5000), (-5000.0).Create(5000));
                CatalogConfiguration.GetPipePoint(atta).ConnectTo(floor, ConnectMode.Remain);
            }
            return (atta, package);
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
        ///     A pipe 1000 above the floor slab it rests on moves up by 300: the synchronizer of its attachment finds the support
        ///     out of step and rebuilds it, and the attachment keeps the new clearance.
        /// </summary>
        [Fact]
        public void TheSynchronizerFindsThePipeMovedAndRebuildsItsSupport() => ConstructionProject.KeepPlatformResources(() =>
        {
            var (atta, package) = PipeWithRestingPackage("dravarix-pipesupport-tests", floorThickness: 200);
            PipeSupportFactory.GetFor(atta).ChoosePackage(package);
            Assert.Equal(1000, atta.DesignParameter["PCDP"]);

            ((IOrientedElement)atta).Position = ((IOrientedElement)atta).Position.Offset(Direction.Up, 300);
            var provider = new FixedPipePackageProvider(package);
            var synchronizer = SynchronizerFactory.GetForChangesOf(atta, provider, 150, PipeBaseTypes.Concrete);
            Assert.True(synchronizer.GetObjectsOfType<IPipeSupport>().Single().RequiresBuild());
            synchronizer.UpdateAll();

            Assert.Equal(1300, atta.DesignParameter["PCDP"]);
            Assert.False(PipeSupportFactory.GetFor(atta).RequiresBuild());
        });

        /// <summary>
        ///     A second attachment of the branch that names the built one as its master but is not from the add-in's
        ///     catalogue is no part of its support.
        /// </summary>
        [Fact]
        public void AnAttachmentOutsideTheCatalogueIsNoPartOfTheSupportOfItsMaster() => ConstructionProject.KeepPlatformResources(() =>
        {
            var (atta, package) = PipeWithRestingPackage("dravarix-pipesupport-tests", floorThickness: 200);
            PipeSupportFactory.GetFor(atta).ChoosePackage(package);
            // The catalogue databases the start-up names once the licence is valid: here the add-in's catalogue.
            CatalogConfiguration.IsFromAddinCatalog = blueprint => blueprint is AvevaBlueprint avevaBlueprint && avevaBlueprint.CatSpec.DatabaseNumber == 15183;
            HostProject.Create(DbElement.GetElement("/P1/B1"), DbElementTypeInstance.ATTACHMENT, "/A2", (DbAttributeInstance.POS, AvevaPosition.Create(2000, 0, 1000)));
            var other = (IAddinAttaElement)ElementFactory.GetOrNull("/A2");
            other.MasterAtta = atta;

            Assert.Equal(atta, other.MasterAtta);
            Assert.Empty(AttaCollector.GetRelatedAttas(atta));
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

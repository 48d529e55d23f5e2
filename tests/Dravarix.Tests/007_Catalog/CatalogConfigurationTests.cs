/*
 * Checks that once the add-in's start-up steps behind the licence check have run, its catalogue
 * functions resolve a catalogue component to add-in data. They must also tell sections made from
 * that component apart from sections made from a foreign catalogue. The test builds a host project
 * with two CATA databases and registers only one as the add-in's, then reads blueprints, data and
 * owning supports. Dispose puts back the platform resource manager captured at construction, so
 * the shared static is as it was after each test.
 */
using System;
using System.Reflection;
using System.Resources;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.App;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Hierarchy;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.BaseCatalog
{
    [Collection("007 Catalog")]
    public class CatalogConfigurationTests : IDisposable
    {
        /// <summary>
        /// Captured when xUnit constructs the class for a test, before that test runs, and restored
        /// in Dispose, because AddinConfiguration is static and shared with the rest of the
        /// collection.
        /// </summary>
        private readonly ResourceManager _platformResources = AddinConfiguration.PlatformResourceManager;

        public void Dispose() => AddinConfiguration.PlatformResourceManager = _platformResources;

        /// <summary>
        ///     AvevaAddin.Initialize's steps behind the licence check: the catalogue functions, then the catalogue
        ///     databases PmlAddin hands it; and the support hierarchy LisAddin.Startup sets after it.
        /// </summary>
        private static void StartBehindTheLicenceCheck(params int[] catalogueDatabases)
        {
            // Called through reflection because the method is non-public. Null for both the target
            // and the arguments fits a static method without parameters.
            typeof(AvevaCatalog).GetMethod("InitializeCatalogFunctions", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // Only the numbers passed in count as the add-in's catalogue databases. The test
            // passes 15183, so the component in 15300 stays foreign.
            typeof(AvevaAddin).GetProperty("DatabaseNumbers", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, catalogueDatabases);
            // Rod-list supports, single shapes and no attachments: the hierarchy under which
            // TryGetSupport is checked below.
            HierarchySettings.Initialize(HierarchyConfigs.GetFor(SupportMode.RodList, ShapeMode.SingleShape, AttaMode.None));
        }

        [Fact]
        public void TheCatalogueFunctionsFindTheAddinsComponentTheDataAndTheSupportOfASectionMadeFromIt()
        {
            var zone = CoreProject.OpenWithZone("dravarix-catalog-tests");
            // 15183 is the database later registered as the add-in's; 15300 is not.
            var catalogue = HostProject.AddDatabase(15183, DbType.CATA, "DRALAVIK/CATA");
            var foreign = HostProject.AddDatabase(15300, DbType.CATA, "VENDOR/CATA");
            var angle = HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/LIS/CAT/CfgAngle");
            var vendorAngle = HostProject.Create(foreign, DbElementTypeInstance.SPCOMPONENT, "/VENDOR/L50");
            // Runs only after both components exist.
            StartBehindTheLicenceCheck(15183);

            // Created by its bare id. Its blueprint is expected to resolve to the full path in the
            // add-in database.
            var data = new SteelworkData("CfgAngle");
            var blueprint = Assert.IsType<AvevaBlueprint>(data.Blueprint);
            Assert.Equal("/LIS/CAT/CfgAngle", blueprint.CatalogId);
            Assert.Equal(angle, blueprint.CatSpec.DbElement);
            Assert.True(CatalogConfiguration.IsFromAddinCatalog(blueprint));

            var support = HostProject.Create(zone, DbElementTypeInstance.SUPPORT, "/CfgSupport");
            // This section sits under the support and references the add-in angle through SPRE.
            // The vendor section sits straight in the zone and references the foreign component.
            var section = (IAddinDesignElement)AvevaElementFactory.GetOrNull(
                HostProject.Create(support, DbElementTypeInstance.SCTN, "/CfgSection", (DbAttributeInstance.SPRE, angle)));
            var vendorSection = (IAddinDesignElement)AvevaElementFactory.GetOrNull(
                HostProject.Create(zone, DbElementTypeInstance.SCTN, "/CfgVendorSection", (DbAttributeInstance.SPRE, vendorAngle)));

            Assert.True(CatalogConfiguration.IsBasedOnAddinCatalog(section));
            // Assert.Same expects the registry to hand back the very SteelworkData created above,
            // found through the section's catalogue id.
            Assert.Same(data, BaseData.ViaCatalogId.Get(section.Blueprint.CatalogId));
            Assert.False(CatalogConfiguration.IsBasedOnAddinCatalog(vendorSection));
            // The section finds /CfgSupport above it. The vendor section, with neither an add-in
            // component nor a support above it, gets null.
            Assert.True(CatalogConfiguration.TryGetSupport(section, out var found));
            Assert.Equal("/CfgSupport", found.Name);
            Assert.Null(CatalogConfiguration.GetSupportOrNull(vendorSection));
        }
    }
}

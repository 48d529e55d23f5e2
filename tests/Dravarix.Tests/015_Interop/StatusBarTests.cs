/*
 * Checks that the status bar describes the current element only when it comes from the add-in's
 * catalogue. The test creates catalogue database 12 holding a spec and a beam that points to it
 * through SPRE with DTXR text, then marks database 12 as the add-in's catalogue. After
 * BeginTrackElements, each change of Current.Element updates the bar: the beam shows its DTXR text
 * and the zone, which has no spec, shows an empty string.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Interop.Common;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Interop
{
    [Collection("006 Addin")]
    public class StatusBarTests
    {
        [Fact]
        public void TheStatusBarDescribesTheCurrentElementOfTheAddinsCatalogue()
        {
            InteropHost.Run(() =>
            {
                var zone = InteropHost.Open();
                // Database number 12 must match the number the IsFromAddinCatalog predicate below
                // tests.
                var catalogue = HostProject.AddDatabase(12, DbType.CATA, "TEAM/CATA");
                var spec = HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/DRALAVIK3.0/HEA200");
                HostProject.Create(zone, DbElementTypeInstance.SCTN, "/BEAM1", (DbAttributeInstance.SPRE, spec),
                    (DbAttributeInstance.DTXR, "Beam HEA 200"));
                // The catalogue databases the start-up names once the licence is valid: here the one catalogue.
                CatalogConfiguration.IsFromAddinCatalog = blueprint =>
                    blueprint is AvevaBlueprint avevaBlueprint && avevaBlueprint.CatSpec.DatabaseNumber == 12;
                // Tracking starts only after the catalogue predicate is set, so the first change
                // already uses it.
                StatusBarDescriptions.BeginTrackElements();

                Current.Element = ElementFactory.GetOrNull("/BEAM1");
                Assert.Equal("Beam HEA 200", HostProject.StatusBarText);
                Current.Element = ElementFactory.GetOrNull("/ZONE");
                Assert.Equal("", HostProject.StatusBarText);
            });
        }
    }
}

/*
 * Checks that the design module keeps a pipe's routing type per specification. Changing the
 * specification's purpose from PIPE to TRAY leaves the type as Pipe until the databases are
 * reloaded with GetWork.
 */
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Core
{
    public class CatalogCacheTests
    {
        /// <summary>
        ///     In the design module a pipe's routing type is kept per specification until the databases are reloaded
        ///     (GetWork): a changed specification shows only then.
        /// </summary>
        [Fact]
        public void APipesRoutingTypeFollowsItsChangedSpecificationOnGetWork()
        {
            var types = CoreProject.WithPmlPackage("dravarix-catalog-cache", () =>
            {
                var catalogue = HostProject.AddDatabase(12, DbType.CATA, "TEAM/CATA");
                var spec = HostProject.Create(catalogue, DbElementTypeInstance.SPECIFICATION, "/TRAYSPEC", (DbAttributeInstance.PURP, "PIPE"));
                HostProject.Create(DbElement.GetElement("/ZONE"), DbElementTypeInstance.PIPE, "/P1", (DbAttributeInstance.PSPE, spec));
                var pipe = ElementFactory.GetOrNull("/P1");

                var before = Routing.GetRoutingType(pipe);
                HostProject.Set(spec, DbAttributeInstance.PURP, "TRAY");
                // Expected to still be Pipe, because the earlier result is kept for this
                // specification.
                var cached = Routing.GetRoutingType(pipe);
                // Reloading the databases drops the kept routing type, so the next call reads PURP
                // TRAY and gives CableTray.
                HostProject.GetWork();
                return new[] { before, cached, Routing.GetRoutingType(pipe) };
            });

            Assert.Equal(new[] { RoutingType.Pipe, RoutingType.Pipe, RoutingType.CableTray }, types);
        }
    }
}

using System;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.Setup;
using Xunit;

namespace Dravarix.Tests.Core
{
    /// <summary>
    ///     The installation check finds the add-in's databases by number in the MDB. Reporting a missing or outdated one
    ///     asks the module and the session of the add-in's PML package, which is not in the code: only the passing rules run.
    /// </summary>
    public class DatabaseCheckTests
    {
        [Theory]
        [InlineData(11, false)]
        [InlineData(12, true)]
        public void ARequiredDatabaseInTheMdbOrAMissingOptionalOnePasses(int number, bool optional)
        {
            CoreProject.OpenWithZone();
            DatabaseCheck.AddinDatabases = new[] { new DatabaseConfig(number, -1, "TEAM/DESI", AvevaDbType.Design, optional) };

            Assert.True(DatabaseCheck.CheckAll());
        }

        [Fact]
        public void ANumberOutOfTheHostsRangeThrows()
        {
            CoreProject.OpenWithZone();
            DatabaseCheck.AddinDatabases = new[] { new DatabaseConfig(0, -1, "TEAM/DESI", AvevaDbType.Design) };

            Assert.Throws<ArgumentOutOfRangeException>(() => DatabaseCheck.CheckAll());
        }
    }
}

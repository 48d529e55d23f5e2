using System;
using Aveva.Core.PMLNet;
using Dravarix.Core.PmlNet;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Core
{
    public class PmlBatchTests
    {
        /// <summary>
        ///     A batch runs through the add-in's PML package (!!lisRunCurrentCommandBatch() calls CurrentCommandArguments
        ///     back), which is not in the code: on a project without it the batch stops, naming the package.
        /// </summary>
        [Fact]
        public void BatchStopsWhereTheAddinsPmlPackageIsMissing()
        {
            CoreProject.OpenWithZone();

            var e = Assert.ThrowsAny<Exception>(() => PmlCommands.RunBatch("return !!CE.name"));

            Assert.Equal("Cannot find Pomelo package Dravarix.Pml, version 3.4.0.", Assert.IsType<NotSupportedException>(e.InnerException).Message);
        }

        [Fact]
        public void ACommandThatFailsStopsTheRunWithTheHostsError()
        {
            CoreProject.OpenWithZone();

            var e = Assert.Throws<PMLNetException>(() => PmlCommands.Run("!!size = 5", "!!found = !!missing", "!!after = 1"));

            Assert.Equal(46, e.ModuleNumber);
            Assert.Contains("\"!!found = !!missing\" failed", e.Message);
            Assert.Equal(5, PmlCommands.GetGlobalVariableReal("!!size"));
            Assert.DoesNotContain("!!after = 1", HostProject.Commands);
        }
    }
}

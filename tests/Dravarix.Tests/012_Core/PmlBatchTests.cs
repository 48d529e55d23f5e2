using System;
using System.Linq;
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
        public void ABatchHandsBackTheValueItReturns()
        {
            var value = CoreProject.WithPmlPackage("dravarix-batch", () => PmlCommands.RunBatch("!!size = 5", "return !!size"));

            Assert.Equal(5.0, value);
        }

        /// <summary>
        ///     The package hands the first failing line's error back through CurrentCommandArguments; the lines after it do not run.
        /// </summary>
        [Fact]
        public void AFailingBatchLineStopsTheBatchWithItsErrorAndLineNumber()
        {
            var result = CoreProject.WithPmlPackage("dravarix-batch-error", () =>
            {
                try
                {
                    return new[] { PmlCommands.RunBatch("!!size = 5", "!!found = !!missing", "!!after = 1") };
                }
                catch (PMLNetException e)
                {
                    return new object[] { e.ModuleNumber, e.ErrorNumber, e.Message, HostProject.Commands.Contains("!!after = 1") };
                }
            });

            Assert.Equal(46, result[0]);
            Assert.Equal(28, result[1]);
            Assert.StartsWith("Undefined variable !!missing", (string)result[2]);
            Assert.Contains("in batch command line 2:\n!!found = !!missing", ((string)result[2]).Replace("\r", ""));
            Assert.Equal(false, result[3]);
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

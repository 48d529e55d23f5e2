using System;
using Dravarix.Core.PmlNet;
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
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Core.Elements;
using Dravarix.Core.PmlNet;
using Dravarix.Dralavik.Aveva;
using Dravarix.Tests.Addin;
using Dravarix.Tests.Core;
using Dravarix.Tests.Utils;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.DralavikAveva
{
    public class LisAddinTests
    {
        /// <summary>
        ///     The start runs the add-in's configuration (the module through the PML package's batch) up to the licence
        ///     check, which refuses without a licence file: Startup stops there, and the tool loader shows the licence
        ///     message and opens nothing, not even the manual.
        /// </summary>
        [Fact]
        public void StartStopsAtTheLicenceCheckAndTheToolLoaderShowsItsMessage()
        {
            var result = LisStart.InOwnDomain("dravarix-lis-start", "Manual");

            Assert.Contains("No valid license for Dralavik 3.0 available.", result.Console);
            Assert.Equal(AvevaModule.ModelOrDesign, result.Module);
            Assert.False(result.StoringEnabled);
            Assert.Equal(new[] { "No valid license available" }, result.MessageBoxes);
            // The set-up (in front of the check) points the help, which "Manual" hands to the system, at the manual shipped beside the add-in.
            Assert.Equal("Dralavik.pdf", Path.GetFileName(result.HelpFilePath));
            Assert.StartsWith("%PDF-", File.ReadAllText(result.HelpFilePath));
        }
    }
}

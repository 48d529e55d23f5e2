/*
 * Checks that starting the add-in without a valid licence file makes the tool loader show the box
 * captioned "No valid license available" and print the reason. Each case runs Start.Run in a fresh
 * application domain. It opens a project, writes the given licence text as dravarix.lic in the
 * pmllib, captures console output, runs the start-up and then opens a tool.
 */
using System;
using System.IO;
using System.Linq;
using Dravarix.Core.App;
using Dravarix.Core.PmlNet;
using Dravarix.Tests.Addin;
using Xunit;

namespace Dravarix.Tests.Core
{
    public class LicenceTests
    {
        /// <summary>
        /// Sits between the licence body and the signature. A text without it is reported as an
        /// invalid structure, and one with it as an invalid signature.
        /// </summary>
        private const string Split = "\n<-- DRAVARIX License File - please do not change anything -->\n";

        /// <summary>
        ///     Each case is a fresh start of the add-in in its own application domain, as the check runs once a start.
        /// </summary>
        public class Start : MarshalByRefObject
        {
            public string[] Run(string folder, string licence)
            {
                CoreProject.OpenWithZone(folder);
                // Removing licence files left by earlier runs limits each case to the file it
                // writes, or to none.
                foreach (var old in Directory.GetFiles(CoreProject.Pmllib, "*.lic")) File.Delete(old);
                if (licence != null) File.WriteAllText(Path.Combine(CoreProject.Pmllib, "dravarix.lic"), licence);
                var console = new StringWriter();
                Console.SetOut(console);
                // The start-up takes the pmllib directory, then stops on the stand-in at the add-in's missing PML package.
                Assert.ThrowsAny<Exception>(() => AvevaAddin.Initialize(CoreProject.Pmllib));
                string caption = null;
                WinForms.WhenShown(form =>
                {
                    caption = form.Text;
                    form.Close();
                });

                new PmlToolLoader().Show("Manual");

                return new[] { caption, console.ToString() };
            }
        }

        [Theory]
        [InlineData(null, "No valid license for Dralavik 3.0 available.")]
        [InlineData("addin=Dralavik\nexpiry=2100-01-01", "dravarix.lic': Invalid structure.")]
        [InlineData("addin=Dralavik\nexpiry=2100-01-01" + Split + "SIGNATURE", "dravarix.lic': Invalid signature.")]
        public void NoValidLicenceStopsTheToolLoaderWithItsMessage(string licence, string message)
        {
            // Expands the placeholder into 2048 space-separated tokens, giving the signature part
            // a fixed shape.
            if (licence != null) licence = licence.Replace("SIGNATURE", string.Join(" ", Enumerable.Repeat("7", 2048)));
            var domain = AppDomain.CreateDomain("licence", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var start = (Start) domain.CreateInstanceAndUnwrap(typeof(Start).Assembly.FullName, typeof(Start).FullName);
                var result = start.Run("dravarix-licence", licence);

                Assert.Equal("No valid license available", result[0]);
                // A licence file that was written is expected to be reported as skipped, and a
                // missing one is not.
                Assert.True(licence != null == result[1].Contains("Skipping license file"), result[1]);
                Assert.Contains(message, result[1]);
                Assert.Contains("No valid license for Dralavik 3.0 available.", result[1]);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using Aveva.Core.Database;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements;
using Stubs.Aveva;
using Stubs.DravarixPml;

namespace Dravarix.Tests.Core
{
    /// <summary>
    ///     A fresh project on the host stand-in, in a folder of this test run: a design database with a site and a zone. The start-up's
    ///     configuration (AvevaConfiguration.Initialize) asks the add-in's PML package, which is not in the code,
    ///     for the module: the tests read the current element as it does and begin behind the licence check.
    /// </summary>
    internal static class CoreProject
    {
        public static string Pmllib { get; private set; }

        public static DbElement OpenWithZone(string folder = "dravarix-core-tests", string module = "DES")
        {
            if (Pmllib == null)
            {
                // The add-in's identity, as 005's set-up gives it before start-up.
                DravarixAddin.Initialize("lis", "Dralavik", "Dralavik", "3.0");
                Base.Addin.Elements.Current.GetCurrent = () =>
                    AvevaElementFactory.GetOrNull(Aveva.Core.Database.CurrentElement.Element) ?? ElementFactory.GetOrNull("/*");
            }

            Pmllib = HostProject.Open("TST", Path.Combine(Path.GetTempPath(), "dravarix-" + Process.GetCurrentProcess().Id, folder), module: module);
            var world = HostProject.AddDatabase(11, DbType.DESI, "TEAM/DESI");
            var site = HostProject.Create(world, DbElementTypeInstance.SITE, "/SITE");
            return HostProject.Create(site, DbElementTypeInstance.ZONE, "/ZONE");
        }

        /// <summary>
        ///     Runs a job in an application domain of its own on a project whose pmllib holds the add-in's PML package,
        ///     as the package's version check and the module (the design module, or another by its key) are read once a program.
        /// </summary>
        public static T WithPmlPackage<T>(string folder, Func<T> job, string module = "DES")
        {
            var domain = AppDomain.CreateDomain(folder, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var runner = (PackageRunner)domain.CreateInstanceAndUnwrap(typeof(PackageRunner).Assembly.FullName, typeof(PackageRunner).FullName);
                return runner.Run(folder, job, module);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class PackageRunner : MarshalByRefObject
        {
            public T Run<T>(string folder, Func<T> job, string module)
            {
                OpenWithZone(folder, module);
                DravarixPmlPackage.Install("lis", "3.0");
                return job();
            }
        }
    }
}

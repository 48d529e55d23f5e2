using System;
using Aveva.Core.Database;
using Dravarix.Core.App;
using Dravarix.Core.Interop;
using Dravarix.Tests.Core;
using Stubs.DravarixPml;

namespace Dravarix.Tests.Interop
{
    /// <summary>
    ///     The host stand-in with the add-in's PML package, in an application domain of its own: the package is checked
    ///     once a domain, and the other tests run without it.
    /// </summary>
    public class InteropHost : MarshalByRefObject
    {
        private static readonly Lazy<InteropHost> Domain = new Lazy<InteropHost>(() =>
        {
            var domain = AppDomain.CreateDomain("015 Interop", null, AppDomain.CurrentDomain.SetupInformation);
            return (InteropHost) domain.CreateInstanceAndUnwrap(typeof(InteropHost).Assembly.FullName, typeof(InteropHost).FullName);
        });

        /// <summary>
        ///     Runs a test (a lambda that captures nothing) in the host's domain.
        /// </summary>
        public static void Run(Action test) => Domain.Value.RunHere(test);

        public void RunHere(Action test)
        {
            try
            {
                test();
            }
            catch (Exception e)
            {
                // The test's failure crosses back as text: xunit's and the stand-in's exceptions are not serializable.
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        ///     A fresh project with a site and a zone and the add-in's PML package, behind the start-up's licence check,
        ///     with the interop configuration the add-in's start-up sets after it.
        /// </summary>
        public static DbElement Open()
        {
            var zone = CoreProject.OpenWithZone("dravarix-interop-tests");
            DravarixPmlPackage.Install("lis", "3.0");
            if (AvevaAddin.PmllibDirectory == null)
            {
                AvevaAddin.Initialize(CoreProject.Pmllib);
                AvevaInteropConfiguration.Initialize();
            }

            return zone;
        }
    }
}

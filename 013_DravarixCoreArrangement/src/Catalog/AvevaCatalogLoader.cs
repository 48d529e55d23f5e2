/*
 * Start-up wiring for the catalogue and naming. It runs the static constructors of the UDA
 * definitions and installs the profile registration hook and the P-Line resolver into
 * CatalogConfiguration. It then sets up naming. When no auto-namer is given, it registers the two
 * sample presettings and builds a CoreNamer from the first one. It must run before the naming
 * panel opens, because the panel reads presettings 0 and 1.
 */
using System.Linq;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Catalog;
using Dravarix.Core.Arrangement.Naming;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Arrangement.Catalog.Profile;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Data;
using Dravarix.Core.Naming;

namespace Dravarix.Core.Arrangement.Catalog
{
    public static class AvevaCatalogLoader
    {
        #region Public API

        /// <summary>
        /// Loads AVEVA Catalog.
        /// </summary>
        /// <param name="autoNamer">The autoNamer. If set to null, a CoreAutoNamer with example settings will be loaded.</param>
        public static void Startup(IAutoNamer autoNamer = null)
        {
            Dravarix.Base.Utils.App.Startup.LoadStaticConstructors(typeof(ConstructionUdas));

            // From here on, every section profile the catalogue asks for goes through
            // AvevaProfileRegistration.AddAndGetOrNull.
            CatalogConfiguration.AddAndGetProfileOrNull = AvevaProfileRegistration.AddAndGetOrNull;
            CatalogConfiguration.PLineResolver = AvevaPLineResolver.Instance;

            #region Default AutoNamer

            if (autoNamer == null)
            {
                // Presettings are created only on this path, and the call order makes "Simple
                // Example" index 0 and "Scripted Example" index 1.
                CoreNamerPresettings.Create("Simple Example")
                    .Add(NamingElementType.Support, prefix: "{Zone}/" + DravarixAddin.Customer + "/", width: 4)
                    .Add(NamingElementType.MainAtta, prefix: "{Support}/A")
                    .Add(NamingElementType.SubAtta, prefix: "{Atta}", useLetters: true);

                // The bracketed MainAtta prefix is PML 1 code, as the panel's help text describes.
                CoreNamerPresettings.Create("Scripted Example")
                    .Add(NamingElementType.Support, prefix: "{Atta}/SU", width: 0)
                    .Add(NamingElementType.MainAtta, prefix: "( BEFORE ( '{Pipe}', 'BR' ) + 'BQ' )", width: 3)
                    .Add(NamingElementType.SubAtta, prefix: "{Atta}", useLetters: true);
                
                // FirstOrDefault picks the simple example as the starting scheme.
                autoNamer = new CoreNamer(CoreNamerPresettings.All.FirstOrDefault());
            }

            Namer.InitNaming(autoNamer, AvevaGeneralNamer.Instance); 

            #endregion
        }

        #endregion
    }
}

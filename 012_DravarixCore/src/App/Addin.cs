using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;
using System;
using System.Linq;

using Dravarix.Base.Utils;
using Dravarix.Core.Data;
using Dravarix.Core.Debug.Catalog;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.App
{
    public static class Addin
    {
        private static string _shortcut;
        /// <summary>
        /// Throws until Initialize has set a value, including when no licence was found.
        /// </summary>
        public static string Shortcut => _shortcut ?? throw new InvalidOperationException("Addin.Initialize was not called.");
        public static string Customer { get; private set; }
        public static string Name { get; private set; }
        public static string Version { get; private set; }
        public static string PmllibDirectory { get; private set; }
        private static int[] DatabaseNumbers { get; set; }
        private static bool Loaded { get; set; }
        /// <summary>
        /// Runs once; later calls only log an error. Without a valid licence it stops after setting
        /// the names, so DatabaseNumbers stays null and the catalogue queries below throw.
        /// </summary>
        public static void Initialize(string shortcut, string customer, string name, string version, string pmllibDirectory, params int[] databaseNumbers)
        {
            if (Loaded)
            {
                DravarixLog.Error("Attempt set Addin Properties twice.");
                return;
            }

            _shortcut = shortcut;
            Customer = customer;
            Name = name;
            Version = version;
            PmllibDirectory = pmllibDirectory;
            if (!LicenseCheck.CheckSilently())
            {
                // Marked as loaded here too, so a second call cannot retry after a failed licence
                // check.
                Loaded = true;
                return;
            }

            AvevaConfiguration.Initialize();
            AvevaCatalog.InitializeCatalogFunctions();

            DatabaseNumbers = databaseNumbers;

            // A missing directory is only logged and startup carries on.
            if (!System.IO.Directory.Exists(pmllibDirectory))
            {
                DravarixLog.Error("Warning: Pmllib directory »" + pmllibDirectory + "« does not exist.");
            }

            // Runs the catalogue cache's static constructor now, instead of on its first use.
            Startup.LoadStaticConstructors(new Type[] {
               typeof(Caching.CatalogCache)
            });
            Loaded = true;
        }

        /// <summary>
        /// Query, if the element has been created by the current Catalog
        /// </summary>
        /// <param name="element">the element to be checked</param>
        /// <returns>true, if the element or its catalogue specification is from the current catalog, else false</returns>
        public static bool IsBasedOnCurrentCatalog(Elements.IElement element)
        {
            // Checks the catalogue specification's database first, then falls back to the
            // element's own database.
            if (element.IsUsableAs<ICatalogueDefinedElement>(out var cde) && IsBasedOnCurrentCatalog(cde))
            {
                return true;
            }
            return IsFromCurrentCatalog(element);
        }

        /// <summary>
        /// Query, if the element has been created by the current Catalog
        /// </summary>
        /// <param name="element">the element to be checked</param>
        /// <returns>true, if element is catalog based and from the current catalog, else false</returns>
        public static bool IsBasedOnCurrentCatalog(ICatalogueDefinedElement element)
        {
            if (!element.IsUsable()) return false;
            if (!element.CatSpec.IsUsableAs<ICatSpec>(out var catSpec)) return false;
            // Precedes Initialize or follows a failed licence check, then DatabaseNumbers is null
            // and this throws.
            return DatabaseNumbers.Contains(catSpec.DatabaseNumber);
        }

        /// <summary>
        /// Query, if the element has been created by the current Catalog
        /// </summary>
        /// <param name="element">the element to be checked</param>
        /// <returns>true, if element is from the current catalog, else false</returns>
        public static bool IsFromCurrentCatalog(Elements.IElement element) => element.IsUsable() && DatabaseNumbers.Contains(element.DatabaseNumber);
    }
}

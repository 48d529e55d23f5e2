/*
 * Holds the add-in's one-time startup state. Initialize records the pmllib directory and runs
 * AvevaConfiguration. Only when the silent license check passes does it also set up catalog
 * functions, the owned database numbers and the CatalogCache static constructor. The stored
 * numbers drive IsFromCurrentCatalog and IsFromAddinCatalog, and the pmllib directory drives
 * GetDefaultHelpDirectories. GetDefaultHelpDirectories needs Initialize to have run first; the two
 * catalog checks simply return false before it.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Caching;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using System;
using System.IO;
using System.Linq;
using Startup = Dravarix.Base.Utils.App.Startup;
using DravarixLog = Dravarix.Base.Utils.App.DravarixLog;
using Type = System.Type;

namespace Dravarix.Core.App
{
    public static class AvevaAddin
    {
        public static string PmllibDirectory { get; private set; }
        /// <summary>
        /// Starts empty, so both catalog checks return false until a licensed Initialize stores the
        /// numbers.
        /// </summary>
        private static int[] DatabaseNumbers { get; set; } = new int[] {};
        private static bool Loaded { get; set; }

        public static void Initialize(string pmllibDirectory, params int[] databaseNumbers)
        {
            if (Loaded)
            {
                DravarixLog.Error("Attempt set Addin Properties twice.");
                return;
            }
            // Must be set before AvevaConfiguration.Initialize, which builds its report directory
            // from this path's parent.
            PmllibDirectory = pmllibDirectory;
            AvevaConfiguration.Initialize();
            if (!LicenseCheck.CheckSilently())
            {
                // Marked as loaded even without a license, so a second call cannot retry, and
                // DatabaseNumbers stays empty.
                Loaded = true;
                return;
            }
            AvevaCatalog.InitializeCatalogFunctions();
            DatabaseNumbers = databaseNumbers;
            if (!Directory.Exists(pmllibDirectory)) { DravarixLog.Error("Warning: Pmllib directory »" + pmllibDirectory + "« does not exist."); }
            Startup.LoadStaticConstructors(new [] {typeof(CatalogCache)});
            Loaded = true;
        }
        
        public static bool IsFromCurrentCatalog(IAddinElement element)
        {
            if (element.IsUsableAs<IElement>(out var elementDb))
            {
                return DatabaseNumbers.Contains(elementDb.DatabaseNumber);
            }
            return false;
        }

        public static bool IsFromAddinCatalog(Base.Catalog.Infrastructure.IBlueprint blueprint)
        {
            if (blueprint is AvevaBlueprint avevaBlueprint)
            {
                var catSpec = avevaBlueprint.CatSpec;
                if (catSpec.IsUsable()) { return DatabaseNumbers.Contains(catSpec.DatabaseNumber); }
            }
            return false;
        }

        public static string[] GetDefaultHelpDirectories()
        {
            // For a pmllib of X:\tool\pmllib this yields X:\tool, X:\tool\pmllib and X:\tool\doc.
            var addinDirectory = Directory.GetParent(PmllibDirectory).FullName;
            return new[] {addinDirectory, PmllibDirectory, Path.Combine(addinDirectory, "doc")};
        }
    }
}

using System;
using System.IO;
using Dravarix.Base.Addin;
using Dravarix.Base.Utils.App;
using Dravarix.Core.PmlNet;

namespace Dravarix.Dralavik.Aveva
{
    /// <summary>
    /// The add-in's identity, set up before the database checks: its PML names and pseudo-attributes start
    /// with "lis" (!!lisSetCatalogCode, :lisXText), its UDAs stand under /LIS/LEX, its catalogue is
    /// /DRALAVIK3.0; the catalogue databases are those of the specification worlds LisAddin.Test names. Its manual
    /// is the PDF shipped beside the add-in (where it was loaded from, also when run from a shadow copy).
    /// </summary>
    internal static class DralavikSetup
    {
        public static void Configure()
        {
            DravarixAddin.Initialize("lis", "Dralavik", "Dralavik", "3.0");
            PmlAddin.ReplaceDatabaseChecks(8253, 15183, 15185);
            AddinFeatures.HelpFilePath = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DralavikSetup).Assembly.CodeBase).LocalPath), "Dralavik.pdf");
        }
    }
}

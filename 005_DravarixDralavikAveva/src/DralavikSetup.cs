using Dravarix.Base.Utils.App;
using Dravarix.Core.PmlNet;

namespace Dravarix.Dralavik.Aveva
{
    /// <summary>
    /// The add-in's identity, set up before the database checks: its PML names and pseudo-attributes start
    /// with "lis" (!!lisSetCatalogCode, :lisXText), its UDAs stand under /LIS/LEX, its catalogue is
    /// /DRALAVIK3.0; the catalogue databases are those of the specification worlds LisAddin.Test names.
    /// </summary>
    internal static class DralavikSetup
    {
        public static void Configure()
        {
            DravarixAddin.Initialize("lis", "Dralavik", "Dralavik", "3.0");
            PmlAddin.ReplaceDatabaseChecks(8253, 15183, 15185);
        }
    }
}

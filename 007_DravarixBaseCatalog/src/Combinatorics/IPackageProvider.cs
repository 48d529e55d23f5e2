/*
 * Exposes all packages, the currently available subset, the selected package and the current
 * states, plus a settable log file name.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Combinatorics
{
    public interface IPackageProvider
    {
        IPackage[] AllPackages { get; }

        IPackage[] AvailablePackages { get; }

        IPackage SelectedPackage { get; set; }

        StateSet CurrentStates { get; }
        
        string LogFileName { get; set; }
   }
}

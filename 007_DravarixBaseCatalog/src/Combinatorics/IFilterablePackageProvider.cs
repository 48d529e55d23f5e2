/*
 * Exposes all packages, the available ones and a selected one, with RefillWith taking new packages
 * and a Refresh call.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Combinatorics
{
    public interface IFilterablePackageProvider
    {
        IPackage[] AllPackages { get; }

        IPackage[] AvailablePackages { get; }

        IPackage SelectedPackage { get; set; }

        void RefillWith(IEnumerable<IPackage> packages);

        void Refresh();
    }
}

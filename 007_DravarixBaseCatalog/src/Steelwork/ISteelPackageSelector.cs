/*
 * Lists steel packages and picks one: a default for given preselection data, or one similar to a
 * master package, or else null.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;

namespace Dravarix.Base.Catalog.Steelwork
{
    public interface ISteelPackageSelector
    {
        IPackage[] SteelPackages { get; }
        IPackage ChooseDefault(IPackage[] packages, ISteelPreSelectionData data);
        IPackage ChooseSimilarOrNull(IPackage[] availablePackages, ISteelPreSelectionData data, IPackage master);
    }
}

/*
 * Contract for a synchronizable connection point joining an attached girder to an optional owning
 * girder, exposing its data and letting callers choose a package or a default, manage related
 * points, or delete it.
 */
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Core.Construction.Girder;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    public interface IConnectionPoint : ISynchronizable
    {
        IGirder AttachedGirder { get; set; }
        IGirder OwningGirderOrNull { get; set; }
        IConnectionData Data { get; }
        void AddRelatedPoints(params IConnectionPoint[] points);
        void RemoveRelatedPoints(params IConnectionPoint[] points);
        void UpdateAvailablePackages();
        void ChoosePackage(SteelBuildPackage buildPackage);
        void ChooseDefault(bool onlyIfNothingChosen = false);
        void Delete();
    }
}

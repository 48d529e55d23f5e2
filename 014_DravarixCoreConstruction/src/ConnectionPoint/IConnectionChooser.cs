/*
 * Contract for choosing a connection's steel package within its current build context: it offers
 * automatic and user packages, chooses by reconstruction from existing fittings, by default or
 * explicitly, and keeps a set of related connection points.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    public interface IConnectionChooser
    {
        ISteelBrickBuildContext CurrentContext { get; }
        SteelBuildPackage BuildPackage { get; }
        SteelPackage SelectedPackage { get; }
        SmallPartSetting SelectedEndSmallPart { get; }
        SteelPackage[] GetAvailableAutoPackages();
        SteelPackage[] AvailableUserPackages { get; }
        void UpdateAvailablePackages();
        bool RequiresBuild();
        void ChooseByReconstruct(ICollection<IAddinFittingElement> fittings);
        void ChooseAnAvailablePackage();
        void ChooseDefault(bool onlyIfNothingChosen);
        void Choose(SteelBuildPackage buildPackage);
        /// <summary>
        /// Returns the reconstructed packages and hands back the matching row identifier through
        /// the out parameter.
        /// </summary>
        ICollection<SteelPackage> GetDefaultReconstructedPackages(IList<IAddinDesignElement> fittings, out RowIdentifier rowIdentifier);
        void AddRelatedPoints(params IConnectionPoint[] points);
        void RemoveRelatedPoints(params IConnectionPoint[] points);
        IEnumerable<IConnectionPoint> RelatedConnectionPoints { get; }
    }
}

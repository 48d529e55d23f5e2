/*
 * Chooses the package for a connection. It holds an analyser, the current build context, the
 * chosen build package with its package and end small part, and the available user packages. A
 * choice can come from reconstructing existing fittings, from any available package, from a
 * default, or from an explicit build package, and related connection points can be added and
 * removed.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface IConnectionChooser
    {
        ConnectionAnalyser Analyser { get; }

        ISteelBrickBuildContext CurrentContext { get; }

        SteelBuildPackage BuildPackage { get; }

        IPackage SelectedPackage { get; }

        SmallPartSetting SelectedEndSmallPart { get; }

        IPackage[] AvailableUserPackages { get; }

        IEnumerable<IConnectionPoint> RelatedConnectionPoints { get; }

        IPackage[] GetAvailableAutoPackages();

        void UpdateAvailablePackages();

        bool RequiresBuild();

        void ChooseByReconstruct(ICollection<IAddinFittingElement> fittings);

        void ChooseAnAvailablePackage();

        void ChooseDefault(bool onlyIfNothingChosen);

        void Choose(SteelBuildPackage buildPackage);

        void AddRelatedPoints(params IConnectionPoint[] points);

        void RemoveRelatedPoints(params IConnectionPoint[] points);
    }
}

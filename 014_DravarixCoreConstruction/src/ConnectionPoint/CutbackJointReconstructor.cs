using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    /// <summary>
    /// Chooses how the package of a joint is reconstructed from its fittings.
    /// </summary>
    public static class CutbackJointReconstructor
    {
        /// <summary>
        /// A cutback joint of the catalogue (or one with no blueprint yet) is reconstructed with the fallbacks that match blueprints,
        /// parts and item numbers; any other joint only by the identifiers of its fittings.
        /// </summary>
        public static Func<IList<IAddinDesignElement>, IConnectionChooser, ICollection<IPackage>> GetReconstructor(IAddinJointElement joint)
        {
            if (CutbackJointProvider.ContainsSpecOf(joint, true))
                return ConnectionReconstructors.DefaultReconstructor;

            return (elements, chooser) => ConnectionReconstructors.ReconstructPackages(elements, chooser, false, out _);
        }
    }
}

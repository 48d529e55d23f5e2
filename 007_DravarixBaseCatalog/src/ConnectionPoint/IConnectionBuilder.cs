/*
 * Builds a connection from a package and a build context, reports whether a context requires a
 * build, and offers Delete. ReconstructionElements holds fitting elements.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface IConnectionBuilder
    {
        ICollection<IAddinFittingElement> ReconstructionElements { get; }

        bool RequiresBuild(ISteelBrickBuildContext context);

        void Build(IPackage package, ISteelBrickBuildContext context);

        void Delete();
    }
}

/*
 * Contract for the object that builds and deletes one connection's elements; RequiresBuild and
 * Build both take a steel brick build context, Build also the chosen steel package.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Hierarchy;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    public interface IConnectionBuilder
    {
        IAddinElement IdentificationElement { get; }
        IEnumerable<IAddinElement> AllElements { get; }
        ICollection<IAddinFittingElement> ReconstructionElements { get; }
        bool RequiresBuild(ISteelBrickBuildContext context);
        void Build(SteelPackage package, ISteelBrickBuildContext context);
        void Delete();
    }
}

/*
 * Contract for building fitting data from a build context and a steel brick, with a read-only list
 * of the object properties a provider needs.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Builder
{
    public interface ISteelworkDataProvider
    {
        IEnumerable<IProperty> RequiredObjectProperties { get; }

        IAddinFittingData GetData(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick);
    }
}

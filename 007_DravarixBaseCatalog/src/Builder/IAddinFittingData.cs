/*
 * Carries the fitting data a provider returns. The blueprint is read-only, while position,
 * orientation flag, position-line identifier, design parameters and extra blueprints can be set
 * afterwards, as SteelworkDataProvider does with PLineIdentifier.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Builder
{
    public interface IAddinFittingData
    {
        IBlueprint Blueprint { get; }

        IPosition Position { get; set; }

        bool NormalOrientation { get; set; }

        IPLineIdentifier PLineIdentifier { get; set; }

        IDictionary<string, double> DesignParameter { get; set; }

        IEnumerable<IBlueprint> AdditionalBlueprints { get; set; }
    }
}

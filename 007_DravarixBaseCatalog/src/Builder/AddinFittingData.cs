/*
 * Holds what is needed to place one add-in fitting: a blueprint, a position, an orientation flag,
 * a line identifier that defaults to NA, named numeric design parameters and any extra blueprints.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Builder
{
    public class AddinFittingData : IAddinFittingData
    {
        public required IBlueprint Blueprint { get; init; }
        public IPLineIdentifier PLineIdentifier { get; set; } = PLineIdentifiers.NA;
        public required IPosition Position { get; set; }
        public required bool NormalOrientation { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, so callers can add entries without checking for null.
        /// </summary>
        public IDictionary<string, double> DesignParameter { get; set; } = new Dictionary<string, double>();
        public IEnumerable<IBlueprint> AdditionalBlueprints { get; set; } = new List<IBlueprint>();
    }
}

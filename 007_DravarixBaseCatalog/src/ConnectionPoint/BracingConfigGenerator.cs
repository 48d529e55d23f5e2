/*
 * Returns the bracing configuration of a connection point's selected package, or the shared
 * default when none is found.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork.Bracing;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:Elements must be documented", Justification = "Not required.")]
    public class BracingConfigGenerator
    {
        public static IBracingConfig GetConfig(IConnectionPoint point = null)
        {
            // Any null step, including calling with no point, or a package without a
            // BracingSteelBrick falls back to the default; with several such bricks only the first
            // counts.
            return point?.Data?.SelectedPackage?.Bricks?.OfType<BracingSteelBrick>().FirstOrDefault()?.BracingConfig ?? BracingConfig.DefaultBracingConfig;
        }
    }
}

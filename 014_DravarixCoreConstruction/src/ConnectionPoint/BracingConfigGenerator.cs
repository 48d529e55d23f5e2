/*
 * Returns the bracing config of the first bracing steel brick in the connection point's selected
 * package; any missing link, including a null point, yields the default config.
 */
using System.Linq;
using Dravarix.Base.Catalog.Steelwork.Bracing;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils.Debugging;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    public class BracingConfigGenerator
    {
        public static IBracingConfig GetConfig(IConnectionPoint point = null)
        {
            var ssb = point?.Data?.SelectedPackage?.Bricks?.OfType<BracingSteelBrick>();
            return ssb?.FirstOrDefault()?.BracingConfig ?? BracingConfig.DefaultBracingConfig;
        }
    }
}

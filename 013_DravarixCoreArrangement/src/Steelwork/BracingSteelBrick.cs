/*
 * Defines a central steel brick with zero extents that calls Demand with
 * SteelConnectionProperties.Bracing. Its Build delegate runs a new SteelworkBuilder on the given
 * context each time it is invoked.
 */
using Dravarix.Core.Arrangement.Builder;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public class BracingSteelBrick : CentralSteelBrick
    {
        public BracingSteelBrick(ICachedSteelwork cachedSteelwork, Positioning positioning, IIdentifier identifier) 
            : base(cachedSteelwork, identifier, positioning, ZeroExtends)
        {
            Demand(SteelConnectionProperties.Bracing);

            Build = context => new SteelworkBuilder().Build(context, this);
        }
    }
}

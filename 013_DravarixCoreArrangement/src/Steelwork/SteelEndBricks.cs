/*
 * Shared, named end bricks. The static constructor attaches one demand to each of them except
 * UnconnectedEnd, which receives its requirement through its constructor. DowelableConcrete and
 * CastInChannel demand the same property and differ only by name.
 */
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class SteelEndBricks
    {
        /// <summary>
        /// Requires the Unconnected steel-connection state; EmptyUnconnectedBrick uses it as its
        /// only successor.
        /// </summary>
        public static IBrick UnconnectedEnd = new SteelEndBrick("Unconnected End", new IRequirement[] { SteelConnectionProperties.Unconnected.Require });
        public static IBrick ClampableFlange = new SteelEndBrick("Clampable Flange");
        public static IBrick RegularFlatSteel = new SteelEndBrick("Regular Weldable Steel");
        public static IBrick CrossFlatSteel = new SteelEndBrick("Cross Weldable Steel");
        public static IBrick RegularBoltableSteel = new SteelEndBrick("Boltable Steel for ends");
        public static IBrick CrossBoltableSteel = new SteelEndBrick("Boltable Steel for cross connections");
        public static IBrick DowelableConcrete = new SteelEndBrick("Dowelable Concrete");
        public static IBrick CastInChannel = new SteelEndBrick("Cast-In channel");

        /// <summary>
        /// Static field initializers run before the static constructor body, so every field is
        /// already assigned when Demand is called.
        /// </summary>
        static SteelEndBricks()
        {
            ClampableFlange.Demand(OwningProperties.Clampable);
            RegularFlatSteel.Demand(OwningProperties.RegularFlat);
            CrossFlatSteel.Demand(OwningProperties.CrossFlat);
            RegularBoltableSteel.Demand(OwningProperties.RegularBoltable);
            CrossBoltableSteel.Demand(OwningProperties.CrossBoltable);
            DowelableConcrete.Demand(SteelConnectionProperties.OwningIsConcrete);
            CastInChannel.Demand(SteelConnectionProperties.OwningIsConcrete);
        }
    }
}

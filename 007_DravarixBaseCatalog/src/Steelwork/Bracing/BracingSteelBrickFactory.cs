/*
 * Static helpers that each build two bracing bricks sharing the same data, family and config and
 * differing only in positioning, returned together in one TypedTuple. The pairs are top/bottom,
 * first/second side and the centered variant of each; the two bricks are separate instances and
 * are not linked as predecessor or successor here.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using JetBrains.Annotations;

namespace Dravarix.Base.Catalog.Steelwork.Bracing
{
    /// <summary>
    /// Class for easy creation of bracing fittings in pairs of either first/second, top/bottom variants or normal versions
    /// with centered versions.
    /// </summary>
    [PublicAPI]
    public static class BracingSteelBrickFactory
    {
        [PublicAPI]
        public static TypedTuple<BracingSteelBrick> GetForTopBottom(IBaseData data, IFamily family, IBracingConfig config)
        {
            // Per the BETA rule in BracingSteelBrick, the bottom brick inverts the angle on Start
            // or End sides.
            var topBrick = new BracingSteelBrick(data, family, Positioning.Top, config);
            var bottomBrick = new BracingSteelBrick(data, family, Positioning.Bottom, config);

            return new TypedTuple<BracingSteelBrick>(topBrick, bottomBrick);
        }

        [PublicAPI]
        public static TypedTuple<BracingSteelBrick> GetForFirstSecond(IBaseData data, IFamily family, IBracingConfig config)
        {
            // The first-side brick inverts BETA only on Start sides, the second-side brick only on
            // End sides.
            var firstBrick = new BracingSteelBrick(data, family, Positioning.FirstSide, config);
            var secondBrick = new BracingSteelBrick(data, family, Positioning.SecondSide, config);

            return new TypedTuple<BracingSteelBrick>(firstBrick, secondBrick);
        }

        [PublicAPI]
        public static TypedTuple<BracingSteelBrick> GetForTopBottomCentered(IBaseData data, IFamily family, IBracingConfig config)
        {
            // The positioning also sets each brick's extension through ToExtension in the base
            // constructor.
            var topBrick = new BracingSteelBrick(data, family, Positioning.CenterTop, config);
            var bottomBrick = new BracingSteelBrick(data, family, Positioning.CenterBottom, config);

            return new TypedTuple<BracingSteelBrick>(topBrick, bottomBrick);
        }

        [PublicAPI]
        public static TypedTuple<BracingSteelBrick> GetForFirstSecondCentered(IBaseData data, IFamily family, IBracingConfig config)
        {
            // Each call creates new instances, so repeated calls never share bricks.
            var firstBrick = new BracingSteelBrick(data, family, Positioning.CenterFirstSide, config);
            var secondBrick = new BracingSteelBrick(data, family, Positioning.CenterSecondSide, config);

            return new TypedTuple<BracingSteelBrick>(firstBrick, secondBrick);
        }
    }
}

/*
 * Finds the brick matching a positioned steel brick at a given positioning.
 */
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Steelwork
{
    public interface IMatchablePalette
    {
        IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning);
    }
}

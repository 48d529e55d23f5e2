/*
 * Tells whether a regular steel brick counts as a start or an end brick by checking whether its
 * FittingType partly falls within FittingType.Starts or FittingType.Ends; the two checks are
 * separate calls.
 */
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Utils;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork.Regular;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    public static class RegularSteelBrickExtensions
    {
        public static bool IsStartBrick(this RegularSteelBrick brick)
        {
            return brick.FittingType.IsPartlyIn(FittingType.Starts);
        }
        
        public static bool IsEndBrick(this RegularSteelBrick brick)
        {
            return brick.FittingType.IsPartlyIn(FittingType.Ends);
        }
    }
}

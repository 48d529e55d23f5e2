/*
 * Extension helpers that map a connection side onto a fitting's normal or inverted orientation and
 * test which end a fitting sits at. A side counts as start or end when it shares bits with
 * `ConnectionSide.StartMask` or `EndMask`.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Helper
{
    public static class FittingLikeExtensions
    {
        public static void SetOrientation(this IFittingLike fitting, bool inverted)
        {
            if (inverted) {
                fitting.SetInvertedOrientation();
            } else {
                fitting.SetNormalOrientation();
            }
        }

        public static void SetOrientation(this IFittingLike fitting, ConnectionSide side)
        {
            bool isStartSide = (side & ConnectionSide.StartMask) != 0;
            bool isEndSide = (side & ConnectionSide.EndMask) != 0;

            // Having both bits or neither bit set is logged as unsupported, but execution
            // continues. With both set, the start branch wins and normal orientation is applied.
            // With neither set, nothing changes.
            if (isStartSide == isEndSide) {
                DravarixLog.Warning($"Connection side {side} is not supported for fitting orientations.");
            }

            if (isStartSide) {
                fitting.SetNormalOrientation();
            } else if (isEndSide) {
                fitting.SetInvertedOrientation();
            }
        }

        public static bool IsAt(this IFittingLike fitting, ConnectionSide side)
        {
            bool isStartSide = (side & ConnectionSide.StartMask) != 0;
            bool isEndSide = (side & ConnectionSide.EndMask) != 0;

            // Unlike `SetOrientation`, an ambiguous side here throws instead of being logged.
            if (isStartSide && isEndSide) {
                throw new System.ArgumentException($"Invalid connection side: {side}", nameof(side));
            }
            
            if (isStartSide) {
                return fitting.IsAtStart();
            }

            if (isEndSide) {
                return fitting.IsAtEnd();
            }

            // Reached when the side has neither a start bit nor an end bit.
            throw new System.ArgumentException($"Invalid connection side: {side}", nameof(side));
        }

        internal static IDirection GetDirection(this IFittingLike fitting) => fitting.PositioningLine.ConnectionDirection;
    }
}

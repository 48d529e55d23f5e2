/*
 * Computes how far a steel package reaches past the attached main profile in a given direction.
 * The direction is matched to the nearest attached side, and a perpendicular side is found the
 * same way. Each positioned brick's offset from the profile centre plus its direction-specific
 * extend state is compared, and the largest value wins.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Utils;
using System;
using System.Linq;

namespace Dravarix.Base.Catalog.Steelwork
{
    public static class ExtendCalculator
    {
        public static double GetExtendTowards(IDirection direction, ISteelPreSelectionData preData, ISteelPostSelectionData postData, IPackage package)
        {
            // Bracing, cap and coupling sides contribute no extend, so any overlap with them
            // returns 0 straight away.
            if (preData.Side.IsPartlyIn(ConnectionSide.Bracing, ConnectionSide.Cap, ConnectionSide.Coupling))
            {
                return 0;
            }

            var mainSide = preData.AttachedDirections
                .MinimumBy(kvp => kvp.Value.Angle(direction))
                .Key;

            // The perpendicular side comes from a 90 degree turn about the attached Z axis for
            // passing sides, otherwise about the reversed owning plane normal.
            var sideDirection = preData.Side.IsPartlyIn(ConnectionSide.Passing) ?
                direction.RotateAbout(preData.AttachedOrientation.Z, 90) :
                direction.RotateAbout(preData.OwningPlaneNormal.Opposite(), 90);

            var sideSide = preData.AttachedDirections
                .MinimumBy(kvp => kvp.Value.Angle(sideDirection))
                .Key;

            var mainProfileSide = preData.AttachedProfileSides[mainSide];
            var mainOuter = preData.AttachedMainProfile.PLines.GetOuter(mainProfileSide);
            var mainOpposite = preData.AttachedMainProfile.PLines.GetOuter(mainProfileSide.Opposite());
            // Both offsets are distances of outer profile lines from the profile centre; the
            // opposite one is negated. If the main offset is NaN, every comparison below is false
            // and NaN is returned.
            var mainPositioning = preData.AttachedMainProfile.PLines.GetDistanceFromCenterOrNaN(mainOuter); ;
            var mainOppositePositioning = -preData.AttachedMainProfile.PLines.GetDistanceFromCenterOrNaN(mainOpposite);
            var extend = mainPositioning;
            foreach (var steelBrick in package.Bricks.OfType<IPositionedSteelBrick>())
            {
                double current = 0;
                // Bricks on the main side or its exact opposite start from that side's offset, all
                // others from 0; with an offset of 50 and an ExtendToTop state of 10, current is
                // 60 and replaces a smaller extend.
                if (steelBrick.Positioning.Equals(mainSide))
                {
                    current = mainPositioning;
                }
                else if (steelBrick.Positioning.Equals(mainSide.Opposite()))
                {
                    current = mainOppositePositioning;
                }

                var property = GetRelevantExtend(mainSide, sideSide, steelBrick.Positioning);
                current += steelBrick.ProvidedStates.GetStateOf(property);
                if (current > extend)
                {
                    extend = current;
                }
            }
            return extend;
        }

        /// <summary>
        /// Matches by direction rather than equality, and throws when the brick lies on none of the
        /// four sides.
        /// </summary>
        private static IRangeProperty GetRelevantExtend(Positioning main, Positioning side, Positioning brickPositioning)
        {
            if (brickPositioning.HasSameDirection(main))
            {
                return SteelworkProperties.ExtendToTop;
            }
            if (brickPositioning.HasSameDirection(main.Opposite()))
            {
                return SteelworkProperties.ExtendToBottom;
            }
            if (brickPositioning.HasSameDirection(side))
            {
                return SteelworkProperties.ExtendToFirstSide;
            }
            if (brickPositioning.HasSameDirection(side.Opposite()))
            {
                return SteelworkProperties.ExtendToSecondSide;
            }
            throw new InvalidOperationException($"Cannot find a match for {brickPositioning} in {main}, {side} or their opposites");
        }
    }
}

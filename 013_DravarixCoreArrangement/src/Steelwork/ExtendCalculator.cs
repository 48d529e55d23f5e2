/*
 * Computes how far a steel package reaches along a given direction, measured from the center of
 * the attached main profile. It maps the direction to the nearest attached positioning and starts
 * from the profile's outer distance on that side. It then takes the largest of that distance and,
 * for each positioned brick, the brick's base offset plus its own extend state.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using System;
using System.Linq;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public static class ExtendCalculator
	{
		public static double GetExtendTowards(IDirection direction, ISteelPreSelectionData preData, ISteelPostSelectionData postData, SteelPackage package)
		{
			if (preData.Side.IsPartlyIn(ConnectionSide.Top, ConnectionSide.Bottom))
			{
				return 0;
			}

			// The main and side positionings are the attached ones whose direction has the
			// smallest angle to the given direction and to that direction turned 90 degrees about
			// the reversed plane normal.
			var mainPos = preData.AttachedDirections.MinimumBy(kvp => kvp.Value.Angle(direction, 1)).Key;
			var sideDirection = direction.RotateAbout(preData.OwningPlaneNormal.Opposite(), 90);
			var sidePos = preData.AttachedDirections.MinimumBy(kvp => kvp.Value.Angle(sideDirection, 1)).Key;

			var mainProfileSide = preData.AttachedProfileSides[mainPos];
			var outer = preData.AttachedMainProfile.PLines.GetOuter(mainProfileSide);
			var outerOpp = preData.AttachedMainProfile.PLines.GetOuter(mainProfileSide.Opposite());

			var distToCenter = preData.AttachedMainProfile.PLines.GetDistanceFromCenterOrNaN(outer);
			// Negated so the opposite side counts against the extent. With 50 on the main side, a
			// brick at the main position whose relevant extend state is 20 yields 70. A brick
			// opposite with a state of 30 yields -20 and loses to the starting 50.
			var distToCenterOpp = -preData.AttachedMainProfile.PLines.GetDistanceFromCenterOrNaN(outerOpp);
			var currentExtLength = distToCenter;

			foreach (var brick in package.Bricks.OfType<IPositionedSteelBrick>())
			{
				var extend = 0.0;
				if (brick.Positioning.Equals(mainPos))
				{
					extend = distToCenter;
				}
				else if (brick.Positioning.Equals(mainPos.Opposite()))
				{
					extend = distToCenterOpp;
				}

				var ext = GetRelevantExtend(mainPos, sidePos, brick.Positioning);
				extend += brick.ProvidedStates.GetStateOf(ext, 0);

				// A NaN distance makes every comparison false, so NaN is returned.
				if (extend > currentExtLength) currentExtLength = extend;
			}
			return currentExtLength;
		}

		/// <summary>
		/// Checks the main direction before the side one, so a positioning that matches both is
		/// treated as top or bottom. A positioning that matches none of the four throws.
		/// </summary>
		private static IRangeProperty GetRelevantExtend(Positioning main, Positioning side, Positioning brickPositioning)
		{
			if (brickPositioning.HasSameDirection(main))
			{
				return SteelworkProperties.ExtendToTop;
			}
			else if (brickPositioning.HasSameDirection(main.Opposite()))
			{
				return SteelworkProperties.ExtendToBottom;
			}
			else if (brickPositioning.HasSameDirection(side))
			{
				return SteelworkProperties.ExtendToFirstSide;
			}
			else if (brickPositioning.HasSameDirection(side.Opposite()))
			{
				return SteelworkProperties.ExtendToSecondSide;
			}
			throw new InvalidOperationException($"Cannot find a match for {brickPositioning} in {main}, {side} or their opposites");
		}
	}
}

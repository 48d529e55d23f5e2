/*
 * Gives readable predicates over a buildable brick's type and positioning, each one an IsPartlyIn
 * test.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public static class BuildableSteelBrickExtensions
	{
		public static bool IsLonely(this IBuildableSteelBrick brick)
		{
			return brick.BrickType.IsPartlyIn(BrickType.Lonely);
		}

		public static bool IsSenior(this IBuildableSteelBrick brick)
		{
			return brick.BrickType.IsPartlyIn(BrickType.Senior);
		}

		public static bool IsStartBrick(this IBuildableSteelBrick brick)
		{
			return brick.BrickType.IsPartlyIn(BrickType.StartBrick);
		}

		public static bool IsEndBrick(this IBuildableSteelBrick brick)
		{
			return brick.BrickType.IsPartlyIn(BrickType.EndBrick);
		}

		/// <summary>
		/// The top test accepts both the outer and the center positioning, so a brick at CenterTop
		/// counts as at top just as one at Top does. IsAtBottom, IsAtFirstSide and IsAtSecondSide
		/// pair their values the same way.
		/// </summary>
		public static bool IsAtTop(this IBuildableSteelBrick brick)
		{
			return brick.Positioning.IsPartlyIn(Positioning.Top, Positioning.CenterTop);
		}

		public static bool IsAtBottom(this IBuildableSteelBrick brick)
		{
			return brick.Positioning.IsPartlyIn(Positioning.Bottom, Positioning.CenterBottom);
		}

		public static bool IsAtFirstSide(this IBuildableSteelBrick brick)
		{
			// First side means LeftSide or LeftCenter; second side means RightSide or RightCenter.
			return brick.Positioning.IsPartlyIn(Positioning.LeftSide, Positioning.LeftCenter);
		}

		public static bool IsAtSecondSide(this IBuildableSteelBrick brick)
		{
			return brick.Positioning.IsPartlyIn(Positioning.RightSide, Positioning.RightCenter);
		}
	}
}

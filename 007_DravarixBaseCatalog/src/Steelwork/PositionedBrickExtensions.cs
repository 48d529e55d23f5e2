/*
 * Predicates over a positioned steel brick's type and positioning, plus lazy LINQ filters built on
 * them. Position tests accept both an edge position and its centred counterpart.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Steelwork
{
    public static class PositionedBrickExtensions
    {
        /// <summary>
        /// Type tests pass BrickType to IsPartlyIn with one category each, so Lonely, Senior,
        /// Junior, Starts and Ends are checked independently.
        /// </summary>
        public static bool IsLonely(this IPositionedSteelBrick brick)
        {
            return brick.BrickType.IsPartlyIn(BrickType.Lonely);
        }

        public static bool IsSenior(this IPositionedSteelBrick brick)
        {
            return brick.BrickType.IsPartlyIn(BrickType.Senior);
        }

        public static bool IsJunior(this IPositionedSteelBrick brick)
        {
            return brick.BrickType.IsPartlyIn(BrickType.Junior);
        }

        public static bool IsStartBrick(this IPositionedSteelBrick brick)
        {
            return brick.BrickType.IsPartlyIn(BrickType.Starts);
        }

        public static bool IsEndBrick(this IPositionedSteelBrick brick)
        {
            return brick.BrickType.IsPartlyIn(BrickType.Ends);
        }

        /// <summary>
        /// Top counts both Top and CenterTop; the bottom and side tests below pair positions the
        /// same way.
        /// </summary>
        public static bool IsAtTop(this IPositionedSteelBrick brick)
        {
            return brick.Positioning.IsPartlyIn(Positioning.Top, Positioning.CenterTop);
        }

        public static bool IsAtBottom(this IPositionedSteelBrick brick)
        {
            return brick.Positioning.IsPartlyIn(Positioning.Bottom, Positioning.CenterBottom);
        }

        /// <summary>
        /// True for a brick whose positioning matches a top or bottom value; side positions give
        /// false.
        /// </summary>
        public static bool IsAtTopBottom(this IPositionedSteelBrick brick)
        {
            return brick.IsAtTop() || brick.IsAtBottom();
        }

        /// <summary>
        /// Combines both side tests, so CenterFirstSide and SecondSide both count.
        /// </summary>
        public static bool IsAtSide(this IPositionedSteelBrick brick)
        {
            return brick.IsAtFirstSide() || brick.IsAtSecondSide();
        }

        public static bool IsAtFirstSide(this IPositionedSteelBrick brick)
        {
            return brick.Positioning.IsPartlyIn(Positioning.FirstSide, Positioning.CenterFirstSide);
        }

        public static bool IsAtSecondSide(this IPositionedSteelBrick brick)
        {
            return brick.Positioning.IsPartlyIn(Positioning.SecondSide, Positioning.CenterSecondSide);
        }

        /// <summary>
        /// Filtering is deferred: the predicate runs during enumeration, so a result enumerated
        /// twice checks every brick twice.
        /// </summary>
        public static IEnumerable<T> WhereIsAtTop<T>(this IEnumerable<T> bricks) where T : IPositionedSteelBrick
        {
            return bricks.Where(brick => brick.IsAtTop());
        }

        public static IEnumerable<T> WhereIsAtBottom<T>(this IEnumerable<T> bricks) where T : IPositionedSteelBrick
        {
            return bricks.Where(brick => brick.IsAtBottom());
        }

        /// <summary>
        /// Same result as filtering with IsAtTopBottom.
        /// </summary>
        public static IEnumerable<T> WhereIsAtTopBottom<T>(this IEnumerable<T> bricks) where T : IPositionedSteelBrick
        {
            return bricks.Where(brick => brick.IsAtTop() || brick.IsAtBottom());
        }

        public static IEnumerable<T> WhereIsAtFirstSide<T>(this IEnumerable<T> bricks) where T : IPositionedSteelBrick
        {
            return bricks.Where(brick => brick.IsAtFirstSide());
        }

        public static IEnumerable<T> WhereIsAtSecondSide<T>(this IEnumerable<T> bricks) where T : IPositionedSteelBrick
        {
            return bricks.Where(brick => brick.IsAtSecondSide());
        }

        /// <summary>
        /// Same result as filtering with IsAtSide.
        /// </summary>
        public static IEnumerable<T> WhereIsAtSide<T>(this IEnumerable<T> bricks) where T : IPositionedSteelBrick
        {
            return bricks.Where(brick => brick.IsAtFirstSide() || brick.IsAtSecondSide());
        }
    }
}

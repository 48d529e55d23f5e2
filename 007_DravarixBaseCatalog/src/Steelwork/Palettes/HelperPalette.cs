/*
 * Provides a palette of virtual bricks that only carry a caption, a brick type and a positioning.
 * The palette creates eight lonely bricks, one each for the four outer and four center
 * positionings. It matches a requesting lonely brick to the helper brick at the asked positioning;
 * any other brick type gets null and an error log entry.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public class VirtualHelperBrick : Brick, IPositionedSteelBrick
    {
        /// <summary>
        /// The base caption is the given caption followed by " at " and the positioning.
        /// </summary>
        public VirtualHelperBrick(string caption, BrickType brickType, Positioning positioning)
            : base($"{caption} at {positioning}")
        {
            BrickType = brickType;
            Positioning = positioning;
        }

        public BrickType BrickType { get; }

        public Positioning Positioning { get; }
    }

    public class HelperPalette : IMatchablePalette
    {
        public HelperPalette(string caption)
        {
            Caption = caption;
            LonelyTop = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.Top);

            LonelyBottom = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.Bottom);

            LonelyFirstSide = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.FirstSide);

            LonelySecondSide = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.SecondSide);

            LonelyCenterTop = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.CenterTop);

            LonelyCenterBottom = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.CenterBottom);

            LonelyCenterFirstSide = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.CenterFirstSide);

            LonelyCenterSecondSide = new VirtualHelperBrick(
                caption,
                BrickType.Lonely,
                Positioning.CenterSecondSide);

            // Lonelys holds the same eight instances as the properties below, and All returns this
            // very list, so a change to it shows in both.
            Lonelys = new List<IPositionedSteelBrick>
            {
                LonelyTop,
                LonelyBottom,
                LonelyFirstSide,
                LonelySecondSide,
                LonelyCenterTop,
                LonelyCenterBottom,
                LonelyCenterFirstSide,
                LonelyCenterSecondSide
            };
        }

        /// <summary>
        /// Used only in the error message of GetMatchingBrick.
        /// </summary>
        private string Caption { get; }

        public IPositionedSteelBrick LonelyCenterTop { get; }

        public IPositionedSteelBrick LonelyCenterBottom { get; }

        public IPositionedSteelBrick LonelyCenterFirstSide { get; }

        public IPositionedSteelBrick LonelyCenterSecondSide { get; }

        public IPositionedSteelBrick LonelyTop { get; }

        public IPositionedSteelBrick LonelyBottom { get; }

        public IPositionedSteelBrick LonelyFirstSide { get; }

        public IPositionedSteelBrick LonelySecondSide { get; }

        public IList<IPositionedSteelBrick> Lonelys { get; }

        public IEnumerable<IPositionedSteelBrick> All => Lonelys;

        public IBrick? GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
        {
            IBrick? matchingBrick = null;
            // Only lonely requests are answered, with the first helper brick whose positioning
            // equals the asked one.
            if (brick.BrickType == BrickType.Lonely)
            {
                matchingBrick = Lonelys.FirstOrDefault(b => b.Positioning == positioning);
            }

            // A null result, from another brick type or from a positioning none of the eight
            // bricks has, is logged as an error and returned to the caller.
            if (matchingBrick == null)
            {
                Dravarix.Base.Utils.App.DravarixLog.Error($"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Caption}«");
            }

            return matchingBrick;
        }
    }
}

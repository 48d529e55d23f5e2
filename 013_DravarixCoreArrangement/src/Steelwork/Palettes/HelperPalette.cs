/*
 * Provides eight virtual lonely bricks, one for each outer and center position, with no catalog
 * data behind them. Steel bricks can therefore be matched against a palette that has no real
 * connectors. GetMatchingBrick answers only lonely requests, by exact positioning.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes
{
    public class HelperPalette : IMatchablePalette
    {
        /// <summary>
        /// Only read by the error message in GetMatchingBrick.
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
        /// <summary>
        /// Returns the Lonelys list itself, not a copy.
        /// </summary>
        public IEnumerable<IPositionedSteelBrick> All { get { return Lonelys; } }
        
        public HelperPalette(string caption)
        {
            Caption = caption;

            LonelyTop = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.Top);
            LonelyBottom = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.Bottom);
            LonelyFirstSide = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.FirstSide);
            LonelySecondSide = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.SecondSide);

            LonelyCenterTop = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.CenterTop);
            LonelyCenterBottom = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.CenterBottom);
            LonelyCenterFirstSide = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.CenterFirstSide);
            LonelyCenterSecondSide = new VirtualHelperBrick(
                caption, BrickType.Lonely, Positioning.CenterSecondSide);

            // Outer positions come first, then center ones. All eight positionings differ, so a
            // lookup finds at most one brick.
            Lonelys = new List<IPositionedSteelBrick>
            {
                LonelyTop, LonelyBottom, LonelyFirstSide, LonelySecondSide,
                LonelyCenterTop, LonelyCenterBottom,
                LonelyCenterFirstSide, LonelyCenterSecondSide,
            };
        }

        public IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
        {
            IBrick result = null;

            // Only lonely requests are served, and any other brick type leaves result null. The
            // match uses the positioning argument, so a lonely asking for Positioning.CenterTop
            // gets LonelyCenterTop.
            switch (brick.BrickType)
            {
                case BrickType.Lonely:
                    result = Lonelys.FirstOrDefault(b => b.Positioning == positioning);
                    break;
            }

            // A miss only logs, and the caller receives null.
            if (result == null)
                DravarixLog.Error(
                             $"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Caption}«");

            return result;
        }
    }
}

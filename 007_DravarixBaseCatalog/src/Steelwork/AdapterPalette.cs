/*
 * Builds a palette of four lonely flexible adapter bricks, one each for top, bottom, center-top
 * and center-bottom, and looks up the brick that matches a requested positioning. Creating the
 * palette also creates and registers these four bricks, because each brick's constructor adds an
 * identifier and registers itself.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork.Palettes;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class AdapterPalette : IMatchablePalette
    {
        public AdapterPalette(IBaseData data, IFamily family)
        {
            Data = data;
            Caption = Data.Caption;

            LonelyTop = new FlexibleAdapterSteelBrick (data, family, Positioning.Top);
            LonelyBottom = new FlexibleAdapterSteelBrick(data, family, Positioning.Bottom);
            LonelyCenterTop = new FlexibleAdapterSteelBrick(data, family, Positioning.CenterTop);
            LonelyCenterBottom = new FlexibleAdapterSteelBrick(data, family, Positioning.CenterBottom);

            // Lonelys keeps the bricks in this fixed order, and each positioning appears exactly
            // once, so the positioning lookup in GetMatchingBrick finds at most one candidate.
            Lonelys = new List<IPositionedSteelBrick>() { LonelyTop, LonelyBottom, LonelyCenterTop, LonelyCenterBottom };
        }

        IBaseData Data { get; }
        string Caption { get; }

        public IPositionedSteelBrick LonelyCenterTop { get; }
        public IPositionedSteelBrick LonelyCenterBottom { get; }
        public IPositionedSteelBrick LonelyTop { get; }
        public IPositionedSteelBrick LonelyBottom { get; }
        public IList<IPositionedSteelBrick> Lonelys { get; }

        public IEnumerable<IPositionedSteelBrick> All => Lonelys;

        public IBrick GetMatchingBrick (IPositionedSteelBrick brick, Positioning positioning)
        {
            IBrick matchingBrick = null;

            // Only a lonely brick gets a match. Any other brick type leaves the result null; that
            // case is logged as an error and the null is still returned to the caller.
            if (brick.BrickType == BrickType.Lonely)
                matchingBrick = Lonelys.FirstOrDefault (b => b.Positioning == positioning);

            if (matchingBrick == null)
                DravarixLog.Error($"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Caption}«");

            return matchingBrick;
        }
    }
}

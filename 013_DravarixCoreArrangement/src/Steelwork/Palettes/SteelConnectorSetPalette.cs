/*
 * Builds an end connector palette that holds exactly four lonely adapter bricks. Two are
 * depth-or-flange center adapters and two are web or clamped-flange side adapters, with no
 * seniors, juniors, quattros or pairs. Enrich runs in the constructor, so All, StartBricks and
 * EndBricks each hold those four bricks by the time a subclass constructor body runs.
 */
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes
{
    public class SteelConnectorSetPalette : AbstractConnectorPalette<EndConnectorBrick>
    {
        public IEndPaletteType PaletteType { get; }

        public EndConnectorBrick LonelyCenterTop { get; private set; }

        public EndConnectorBrick LonelyCenterBottom    { get; private set; }

        public EndConnectorBrick LonelyTop             { get; private set; }

        public EndConnectorBrick LonelyBottom          { get; private set; }


        public SteelConnectorSetPalette(IBaseData data, IFamily family, IEndPaletteType paletteType)
            : base(data, family, paletteType)
        {
            // Must be assigned before Enrich, because GetConnectorWith reads it for the bricks
            // BuildBricks creates.
            PaletteType = paletteType;
            Enrich();
        }

        protected override EndConnectorBrick GetConnectorWith(
            IBaseData data, IIdentifier identifier,
            BrickType brickType, Positioning mainPositioning, SubPositioning subPositioning)
        {
            return new EndConnectorBrick(data, identifier, PaletteType,
                                         brickType, mainPositioning, subPositioning);
        }

        /// <summary>
        /// Called once from Enrich. The order here sets the order in Lonelys and so in All.
        /// </summary>
        protected override void BuildBricks()
        {
            LonelyCenterTop    = GetLonelyConnectorOrNull(Positioning.DepthOrFlangeCenterAdapterFrom,
                                                          SubPositioning.All);
            LonelyCenterBottom = GetLonelyConnectorOrNull(Positioning.DepthOrFlangeCenterAdapterTowards,
                                                          SubPositioning.All);
            LonelyTop          = GetLonelyConnectorOrNull(Positioning.WebOrClampedFlangeFirstSideAdapterFrom,
                                                          SubPositioning.All);
            LonelyBottom       = GetLonelyConnectorOrNull(Positioning.WebOrClampedFlangeSecondSideAdapterFrom,
                                                          SubPositioning.All);
        }

        /// <summary>
        /// There are only lonely bricks and so no pairs to create.
        /// </summary>
        protected override void CreatePairs()
        {
        }

        public override IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
        {
            IBrick result = null;

            // Only lonely requests are answered, by exact positioning equality; for example,
            // DepthOrFlangeCenterAdapterFrom returns LonelyCenterTop. Other types or unknown
            // positionings log an error and return null.
            switch (brick.BrickType)
            {
                case BrickType.Lonely:
                    result = Lonelys.FirstOrDefault(b => b.Positioning == positioning);
                    break;
            }

            if (result == null)
                DravarixLog.Error(
                             $"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Data.Caption}«");

            return result;
        }
    }
}

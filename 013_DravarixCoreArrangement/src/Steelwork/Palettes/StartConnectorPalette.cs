/*
 * Base for palettes of start connector bricks. It fixes the brick class to StartConnectorBrick,
 * creates bricks with the start palette type and answers matching requests by direction.
 * BuildBricks and CreatePairs are left to subclasses.
 */
using System.Linq;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes
{
    public abstract class StartConnectorPalette : AbstractConnectorPalette<StartConnectorBrick>
    {
        /// <summary>
        /// Hides the base PaletteType with the typed start palette type.
        /// </summary>
        public IStartPaletteType PaletteType { get; }

        protected StartConnectorPalette(IBaseData data, IFamily family, IStartPaletteType paletteType)
            : base(data, family, paletteType)
        {
            // Must be set before Enrich, because BuildBricks creates bricks through
            // GetConnectorWith, which reads this property.
            PaletteType = paletteType;
            Enrich();
        }

        protected override StartConnectorBrick GetConnectorWith(
            IBaseData data, IIdentifier identifier,
            BrickType brickType, Positioning mainPositioning, SubPositioning subPositioning)
        {
            return new StartConnectorBrick(data, identifier, PaletteType,
                                           brickType, mainPositioning, subPositioning);
        }

        public override IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
        {
            IBrick result = null;

            // Lonely gets the lonely facing the same direction. Senior gets the junior whose
            // opposite positioning faces the requested direction. Quattro gets the first quattro
            // facing SecondSide, whatever positioning was asked for. Other types get null and an
            // error log.
            switch (brick.BrickType)
            {
                case BrickType.Lonely:
                    result = Lonelys.FirstOrDefault(b => b.Positioning.HasSameDirection(positioning));
                    break;
                case BrickType.Senior:
                    result = Juniors.FirstOrDefault(b => b.Positioning.Opposite().HasSameDirection(positioning));
                    break;
                case BrickType.Quattro:
                    result = Quattros.FirstOrDefault(b => b.Positioning.HasSameDirection(Positioning.SecondSide));
                    break;
            }

            if (result == null)
                DravarixLog.Error(
                             $"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Data.Caption}«");

            return result;
        }
    }
}

/*
 * Holds one starting connector piece for each side of a member: top, bottom, first side and second
 * side, each looked up by its position. BuildBricks fills the four side properties, and
 * CreatePairs links nothing, so no piece gets a predecessor.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public class PiercingStartPalette : StartConnectorPalette
    {
        public PiercingStartPalette(
            IBaseData data,
            IFamily family,
            IStartPaletteType paletteType) : base(data, family, paletteType)
        {
        }

        public StartConnectorBrick LonelyTop { get; private set; }
        public StartConnectorBrick LonelyBottom { get; private set; }
        public StartConnectorBrick LonelyFirst { get; private set; }
        public StartConnectorBrick LonelySecond { get; private set; }

        protected override void BuildBricks()
        {
            LonelyTop = GetLonelyConnectorOrNull(Positioning.Top);
            LonelyBottom = GetLonelyConnectorOrNull(Positioning.Bottom);
            LonelyFirst = GetLonelyConnectorOrNull(Positioning.FirstSide);
            LonelySecond = GetLonelyConnectorOrNull(Positioning.SecondSide);
        }

        /// <summary>
        /// Left empty because single pieces have no leading or trailing partner to link.
        /// </summary>
        protected override void CreatePairs()
        {
        }
    }
}

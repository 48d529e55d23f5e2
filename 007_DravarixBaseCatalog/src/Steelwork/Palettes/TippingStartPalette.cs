/*
 * Collects starting connector pieces for the four sides of a member in three layers: a single
 * piece per side looked up by position, then a leading and a trailing piece derived from each
 * single piece. BuildBricks fills all twelve properties. CreatePairs then links each trailing
 * piece to the leading piece on the opposite side, so it works on the properties BuildBricks has
 * set.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public class TippingStartPalette : StartConnectorPalette
    {
        public TippingStartPalette(
            IBaseData data,
            IFamily family,
            IStartPaletteType paletteType) : base(data, family, paletteType)
        {
        }

        public StartConnectorBrick LonelyTop { get; private set; }
        public StartConnectorBrick LonelyBottom { get; private set; }
        public StartConnectorBrick LonelyFirst { get; private set; }
        public StartConnectorBrick LonelySecond { get; private set; }

        public StartConnectorBrick SeniorTop { get; private set; }
        public StartConnectorBrick SeniorBottom { get; private set; }
        public StartConnectorBrick SeniorFirst { get; private set; }
        public StartConnectorBrick SeniorSecond { get; private set; }

        public StartConnectorBrick JuniorTop { get; private set; }
        public StartConnectorBrick JuniorBottom { get; private set; }
        public StartConnectorBrick JuniorFirst { get; private set; }
        public StartConnectorBrick JuniorSecond { get; private set; }

        protected override void BuildBricks()
        {
            LonelyTop = GetLonelyConnectorOrNull(Positioning.Top);
            LonelyBottom = GetLonelyConnectorOrNull(Positioning.Bottom);
            LonelyFirst = GetLonelyConnectorOrNull(Positioning.FirstSide);
            LonelySecond = GetLonelyConnectorOrNull(Positioning.SecondSide);

            // Leading and trailing pieces are derived from the side's single piece, so the four
            // lookups above must run first; in any other order these calls would receive the
            // properties' default null instead.
            SeniorTop = GetSeniorConnectorOrNull(LonelyTop);
            SeniorBottom = GetSeniorConnectorOrNull(LonelyBottom);
            SeniorFirst = GetSeniorConnectorOrNull(LonelyFirst);
            SeniorSecond = GetSeniorConnectorOrNull(LonelySecond);

            JuniorTop = GetJuniorConnectorOrNull(LonelyTop);
            JuniorBottom = GetJuniorConnectorOrNull(LonelyBottom);
            JuniorFirst = GetJuniorConnectorOrNull(LonelyFirst);
            JuniorSecond = GetJuniorConnectorOrNull(LonelySecond);
        }

        protected override void CreatePairs()
        {
            // The links cross over: top pairs with bottom and first side with second side, and
            // each trailing piece takes the opposite side's leading piece as its predecessor.
            JuniorBottom.AddPredecessor(SeniorTop);
            JuniorTop.AddPredecessor(SeniorBottom);
            JuniorSecond.AddPredecessor(SeniorFirst);
            JuniorFirst.AddPredecessor(SeniorSecond);
        }
    }
}

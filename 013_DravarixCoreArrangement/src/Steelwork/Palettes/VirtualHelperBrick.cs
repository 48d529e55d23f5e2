/*
 * Lightweight positioned brick with no catalog identifier, captioned "<caption> at <positioning>",
 * with sub-positioning defaulting to All; HelperPalette uses it for its virtual lonely bricks.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes
{
    public class VirtualHelperBrick : Brick, IPositionedSteelBrick
    {
        public BrickType BrickType { get; }
        public Positioning Positioning { get; }
        public SubPositioning SubPositioning { get; }

        public VirtualHelperBrick(string caption, BrickType brickType, Positioning positioning,
                                  SubPositioning subPositioning = SubPositioning.All)
            : base($"{caption} at {positioning}")
        {
            BrickType = brickType;
            Positioning = positioning;
            SubPositioning = subPositioning;
        }
    }
}

/*
 * Builds four lonely start connector bricks for the whole Top, Bottom, First and Second positions.
 * Any of them may be null when the family lacks that position. No senior or junior bricks are
 * derived, so CreatePairs links nothing.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  public class PiercingStartPalette: StartConnectorPalette {
    public StartConnectorBrick LonelyTop { get; private set; }
    public StartConnectorBrick LonelyBottom { get; private set; }
    public StartConnectorBrick LonelyFirst { get; private set; }
    public StartConnectorBrick LonelySecond { get; private set; }
    public PiercingStartPalette(IBaseData data, IFamily family, IStartPaletteType paletteType): base(data, family, paletteType) { }
    protected override void BuildBricks() {
      LonelyTop = GetLonelyConnectorOrNull(positioning: Positioning.Top, subPositioning: SubPositioning.Whole);
      LonelyBottom = GetLonelyConnectorOrNull(positioning: Positioning.Bottom, subPositioning: SubPositioning.Whole);
      LonelyFirst = GetLonelyConnectorOrNull(positioning: Positioning.First, subPositioning: SubPositioning.Whole);
      LonelySecond = GetLonelyConnectorOrNull(positioning: Positioning.Second, subPositioning: SubPositioning.Whole);
    }
    /// <summary>
    /// Left empty because this palette has no senior or junior bricks to join.
    /// </summary>
    protected override void CreatePairs() { }
  }
}

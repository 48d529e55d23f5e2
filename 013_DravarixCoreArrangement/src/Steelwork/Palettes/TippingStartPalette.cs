/*
 * Builds lonely start connector bricks for the whole Top, Bottom, First and Second positions and
 * derives a senior and a junior from each. CreatePairs links them from the junior side by
 * recording each junior's predecessor senior. Top and bottom are crossed with each other, and so
 * are first and second.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  public class TippingStartPalette: StartConnectorPalette {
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
    public TippingStartPalette(IBaseData data, IFamily family, IStartPaletteType paletteType): base(data, family, paletteType) { }
    protected override void BuildBricks() {
      LonelyTop = GetLonelyConnectorOrNull(positioning: Positioning.Top, subPositioning: SubPositioning.Whole);
      LonelyBottom = GetLonelyConnectorOrNull(positioning: Positioning.Bottom, subPositioning: SubPositioning.Whole);
      LonelyFirst = GetLonelyConnectorOrNull(positioning: Positioning.First, subPositioning: SubPositioning.Whole);
      LonelySecond = GetLonelyConnectorOrNull(positioning: Positioning.Second, subPositioning: SubPositioning.Whole);
      SeniorTop = GetSeniorConnectorOrNull(LonelyTop);
      SeniorBottom = GetSeniorConnectorOrNull(LonelyBottom);
      SeniorFirst = GetSeniorConnectorOrNull(LonelyFirst);
      SeniorSecond = GetSeniorConnectorOrNull(LonelySecond);
      JuniorTop = GetJuniorConnectorOrNull(LonelyTop);
      JuniorBottom = GetJuniorConnectorOrNull(LonelyBottom);
      JuniorFirst = GetJuniorConnectorOrNull(LonelyFirst);
      JuniorSecond = GetJuniorConnectorOrNull(LonelySecond);
    }
    /// <summary>
    /// Unlike the end palettes, there is no null-conditional here. Each junior is dereferenced
    /// directly, so all four juniors must exist once BuildBricks has run.
    /// </summary>
    protected override void CreatePairs() {
      // A junior bottom accepts a senior top as its predecessor, which mirrors the end palettes'
      // senior-top to junior-bottom successor link.
      JuniorBottom.AddPredecessor(SeniorTop);
      JuniorTop.AddPredecessor(SeniorBottom);
      // The slots pair crosswise: first is followed by second and second by first, never the same
      // slot.
      JuniorSecond.AddPredecessor(SeniorFirst);
      JuniorFirst.AddPredecessor(SeniorSecond);
    }
  }
}

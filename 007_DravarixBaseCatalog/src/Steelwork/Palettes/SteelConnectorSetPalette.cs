/*
 * Offers a connector set palette made only of lonely end connector bricks: it builds four lonely
 * bricks, creates no pairs and answers matching requests only for lonely bricks.
 */
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils.App;
using static Dravarix.Base.Catalog.Steelwork.Palettes.PaletteTypes;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
  public class SteelConnectorSetPalette : AbstractConnectorPalette<EndConnectorBrick>
  {
    public SteelConnectorSetPalette(EndConnectorData data, IFamily family)
      : base(data, null, family, data.PaletteType)
    {
      // Set before Enrich runs; GetConnectorWith hands it to each EndConnectorBrick it creates.
      PaletteType = data.PaletteType;
      Enrich();
    }

    public IEndPaletteType PaletteType { get; }
    public EndConnectorBrick LonelyCenterTop { get; private set; }
    public EndConnectorBrick LonelyCenterBottom { get; private set; }
    public EndConnectorBrick LonelyTop { get; private set; }
    public EndConnectorBrick LonelyBottom { get; private set; }

    protected override EndConnectorBrick GetConnectorWith(IIdentifier identifier, BrickType brickType, Positioning mainPositioning)
    {
      return new EndConnectorBrick(Data, identifier, SmallPartCategory, PaletteType, brickType, mainPositioning);
    }

    protected override void BuildBricks()
    {
      LonelyCenterTop = GetLonelyConnectorOrNull(Positioning.CenterTop);
      LonelyCenterBottom = GetLonelyConnectorOrNull(Positioning.CenterBottom);
      LonelyTop = GetLonelyConnectorOrNull(Positioning.Top);
      LonelyBottom = GetLonelyConnectorOrNull(Positioning.Bottom);
    }

    /// <summary>
    /// No seniors or juniors are built here, so there is nothing to pair.
    /// </summary>
    protected override void CreatePairs() { }

    public override IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
    {
      var result = (IBrick)null;

      if (brick.BrickType == BrickType.Lonely)
      {
        // Matching needs the exact same positioning, not just the same direction; a request for
        // CenterTop finds only the CenterTop brick, not Top.
        result = Lonelys.FirstOrDefault(b => b.Positioning == positioning);
      }

      // Senior, junior and every other non-lonely type fall through to null and an error log.
      if (result == null)
      {
        DravarixLog.Error($"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Data.Caption}«");
      }

      return result;
    }
  }
}

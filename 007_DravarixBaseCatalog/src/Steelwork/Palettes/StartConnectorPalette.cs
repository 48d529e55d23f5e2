/*
 * Builds StartConnectorBrick instances for its palette type and, when asked, picks the brick that
 * should meet a given positioned steel brick, logging an error when none fits.
 */
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils.App;
using static Dravarix.Base.Catalog.Steelwork.Palettes.PaletteTypes;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
  public abstract class StartConnectorPalette : AbstractConnectorPalette<StartConnectorBrick>
  {
    protected StartConnectorPalette(IBaseData data, IFamily family, IStartPaletteType paletteType)
      : base(data, null, family, paletteType)
    {
      // Set before Enrich runs; GetConnectorWith hands it to each brick it creates.
      PaletteType = paletteType;
      Enrich();
    }

    public IStartPaletteType PaletteType { get; }

    protected override StartConnectorBrick GetConnectorWith(IIdentifier identifier, BrickType brickType, Positioning mainPositioning)
    {
      return new StartConnectorBrick(Data, identifier, PaletteType, brickType, mainPositioning);
    }

    public override IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
    {
      var result = (IBrick)null;

      switch (brick.BrickType)
      {
        case BrickType.Lonely:
          result = Lonelys.FirstOrDefault(b => b.Positioning.HasSameDirection(positioning));
          break;
        case BrickType.Senior:
          // A senior needs a facing junior: a junior qualifies when its opposite positioning has
          // the same direction as the request.
          result = Juniors.FirstOrDefault(b => b.Positioning.Opposite().HasSameDirection(positioning));
          break;
        case BrickType.First:
          // For a first brick the requested positioning is ignored; the first quattro on the
          // second side is returned.
          result = Quattros.FirstOrDefault(b => b.Positioning.HasSameDirection(Positioning.SecondSide));
          break;
      }

      // Any other brick type, or a lookup that found nothing, ends here with null and an error
      // log.
      if (result == null)
      {
        DravarixLog.Error($"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Data.Caption}«");
      }

      return result;
    }
  }
}

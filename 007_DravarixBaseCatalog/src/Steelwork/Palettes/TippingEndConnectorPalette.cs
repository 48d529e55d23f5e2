/*
 * Builds the connector bricks of a tipping end connector palette and links them into senior-junior
 * pairs. BuildBricks looks up lonely bricks by positioning and then derives senior and junior
 * bricks from them, so the lonely assignments must run first. CreatePairs reads the resulting
 * properties: top and bottom pair crosswise, while each side brick pairs with the other side at
 * the same height. Bricks the data lacks remain null, and CreatePairs skips null seniors.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
  public class TippingEndConnectorPalette : EndConnectorPalette
  {
    public TippingEndConnectorPalette(EndConnectorData data, IFamily family, IEndPaletteType paletteType)
      : base(data, null, family) { }

    /// <summary>
    /// These four lettered center bricks and the center top and bottom bricks are looked up but get
    /// no senior, junior or pair here.
    /// </summary>
    public EndConnectorBrick LonelyCenterNA { get; private set; }
    public EndConnectorBrick LonelyCenterNB { get; private set; }
    public EndConnectorBrick LonelyCenterNC { get; private set; }
    public EndConnectorBrick LonelyCenterND { get; private set; }

    public EndConnectorBrick LonelyTop { get; private set; }
    public EndConnectorBrick LonelyBottom { get; private set; }
    public EndConnectorBrick LonelyCenterTop { get; private set; }
    public EndConnectorBrick LonelyCenterBottom { get; private set; }
    public EndConnectorBrick LonelyFirstTop { get; private set; }
    public EndConnectorBrick LonelyFirstCenter { get; private set; }
    public EndConnectorBrick LonelyFirstBottom { get; private set; }
    public EndConnectorBrick LonelySecondTop { get; private set; }
    public EndConnectorBrick LonelySecondCenter { get; private set; }
    public EndConnectorBrick LonelySecondBottom { get; private set; }

    /// <summary>
    /// Unlike the piercing palette, the sides here also have center seniors and juniors.
    /// </summary>
    public EndConnectorBrick SeniorTop { get; private set; }
    public EndConnectorBrick SeniorBottom { get; private set; }
    public EndConnectorBrick SeniorFirstTop { get; private set; }
    public EndConnectorBrick SeniorFirstCenter { get; private set; }
    public EndConnectorBrick SeniorFirstBottom { get; private set; }
    public EndConnectorBrick SeniorSecondTop { get; private set; }
    public EndConnectorBrick SeniorSecondCenter { get; private set; }
    public EndConnectorBrick SeniorSecondBottom { get; private set; }

    public EndConnectorBrick JuniorTop { get; private set; }
    public EndConnectorBrick JuniorBottom { get; private set; }
    public EndConnectorBrick JuniorFirstTop { get; private set; }
    public EndConnectorBrick JuniorFirstCenter { get; private set; }
    public EndConnectorBrick JuniorFirstBottom { get; private set; }
    public EndConnectorBrick JuniorSecondTop { get; private set; }
    public EndConnectorBrick JuniorSecondCenter { get; private set; }
    public EndConnectorBrick JuniorSecondBottom { get; private set; }

    protected override void BuildBricks()
    {
      LonelyCenterNA = GetLonelyConnectorOrNull(Positioning.CenterNA);
      LonelyCenterNB = GetLonelyConnectorOrNull(Positioning.CenterNB);
      LonelyCenterNC = GetLonelyConnectorOrNull(Positioning.CenterNC);
      LonelyCenterND = GetLonelyConnectorOrNull(Positioning.CenterND);

      LonelyTop = GetLonelyConnectorOrNull(Positioning.Top);
      LonelyBottom = GetLonelyConnectorOrNull(Positioning.Bottom);
      LonelyCenterTop = GetLonelyConnectorOrNull(Positioning.CenterTop);
      LonelyCenterBottom = GetLonelyConnectorOrNull(Positioning.CenterBottom);
      // All three first-side bricks, and the three second-side bricks below, are requested with
      // one side positioning each, not one per height.
      LonelyFirstTop = GetLonelyConnectorOrNull(Positioning.FirstSide);
      LonelyFirstCenter = GetLonelyConnectorOrNull(Positioning.FirstSide);
      LonelyFirstBottom = GetLonelyConnectorOrNull(Positioning.FirstSide);
      LonelySecondTop = GetLonelyConnectorOrNull(Positioning.SecondSide);
      LonelySecondCenter = GetLonelyConnectorOrNull(Positioning.SecondSide);
      LonelySecondBottom = GetLonelyConnectorOrNull(Positioning.SecondSide);

      // Seniors derive from the lonely bricks assigned above; moving this block earlier would pass
      // null.
      SeniorTop = GetSeniorConnectorOrNull(LonelyTop);
      SeniorBottom = GetSeniorConnectorOrNull(LonelyBottom);
      SeniorFirstTop = GetSeniorConnectorOrNull(LonelyFirstTop);
      SeniorFirstCenter = GetSeniorConnectorOrNull(LonelyFirstCenter);
      SeniorFirstBottom = GetSeniorConnectorOrNull(LonelyFirstBottom);
      SeniorSecondTop = GetSeniorConnectorOrNull(LonelySecondTop);
      SeniorSecondCenter = GetSeniorConnectorOrNull(LonelySecondCenter);
      SeniorSecondBottom = GetSeniorConnectorOrNull(LonelySecondBottom);

      // Juniors derive from the same lonely bricks as the seniors.
      JuniorTop = GetJuniorConnectorOrNull(LonelyTop);
      JuniorBottom = GetJuniorConnectorOrNull(LonelyBottom);
      JuniorFirstTop = GetJuniorConnectorOrNull(LonelyFirstTop);
      JuniorFirstCenter = GetJuniorConnectorOrNull(LonelyFirstCenter);
      JuniorFirstBottom = GetJuniorConnectorOrNull(LonelyFirstBottom);
      JuniorSecondTop = GetJuniorConnectorOrNull(LonelySecondTop);
      JuniorSecondCenter = GetJuniorConnectorOrNull(LonelySecondCenter);
      JuniorSecondBottom = GetJuniorConnectorOrNull(LonelySecondBottom);
    }

    /// <summary>
    /// The null-conditional skips any null senior; a null junior is still placed in the array given
    /// to AddSuccessors.
    /// </summary>
    protected override void CreatePairs()
    {
      // Top and bottom pair crosswise: SeniorTop is followed by JuniorBottom and SeniorBottom by
      // JuniorTop.
      SeniorTop?.AddSuccessors(new IBrick[] { JuniorBottom });
      SeniorBottom?.AddSuccessors(new IBrick[] { JuniorTop });

      // Side pairs cross to the other side but keep the height; for example SeniorFirstCenter is
      // followed only by JuniorSecondCenter, and SeniorSecondCenter only by JuniorFirstCenter.
      SeniorFirstTop?.AddSuccessors(new IBrick[] { JuniorSecondTop });
      SeniorFirstCenter?.AddSuccessors(new IBrick[] { JuniorSecondCenter });
      SeniorFirstBottom?.AddSuccessors(new IBrick[] { JuniorSecondBottom });
      SeniorSecondTop?.AddSuccessors(new IBrick[] { JuniorFirstTop });
      SeniorSecondCenter?.AddSuccessors(new IBrick[] { JuniorFirstCenter });
      SeniorSecondBottom?.AddSuccessors(new IBrick[] { JuniorFirstBottom });
    }
  }
}

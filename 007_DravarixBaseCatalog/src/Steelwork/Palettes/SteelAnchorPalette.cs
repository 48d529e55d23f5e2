/*
 * Adapts a flat end connector palette to steel anchors: every end brick is followed by the regular
 * flat steel brick and provides steel-anchor gap states.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
  public class SteelAnchorPalette : FlatEndConnectorPalette
  {
    public SteelAnchorPalette(EndConnectorData data, SmallPartCategory smallPartCategory, IFamily family, params IState[] additionalStates)
      : base(data, smallPartCategory, family)
    {
      foreach (var brick in EndBricks)
      {
        brick.AddSuccessors(new IBrick[] { SteelEndBricks.RegularFlatSteel });

        // Marks the end as lying on the inner posline; the width and length proxies get gap
        // properties from the steel-anchor one down to the general one, with the palette type's
        // own gap in between.
        brick.ProvidedStates.Add(
          SteelPackageProperties.EndOnInnerPosline.Present,
          EndConnectorProperties.WidthProxy.GetState(
            GapProperties.SteelAnchorWidthGap,
            GapProperties.AnchorWidthGap,
            PaletteTypes.GetWidthGapProperty(PaletteType),
            GapProperties.WidthGap),
          EndConnectorProperties.LengthProxy.GetState(
            GapProperties.SteelAnchorLengthGap,
            GapProperties.AnchorLengthGap,
            PaletteTypes.GetLengthGapProperty(PaletteType),
            GapProperties.LengthGap),
          EndConnectorProperties.DepthOrFlangeProxy.GetState(
            GapProperties.DrillSideThickness,
            GapProperties.ClampingFlangeThickness,
            GapProperties.DepthOrFlangeThickness));

        // Caller-supplied states come after the fixed ones; with no extra arguments the params
        // array is empty.
        brick.ProvidedStates.Add(additionalStates);
      }
    }
  }
}

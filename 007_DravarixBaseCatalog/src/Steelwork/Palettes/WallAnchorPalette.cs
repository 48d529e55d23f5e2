/*
 * Adapts a flat end connector palette to wall anchors: every end brick is followed by the
 * dowelable concrete brick and provides wall-anchor gap states.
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
  public class WallAnchorPalette : FlatEndConnectorPalette
  {
    public WallAnchorPalette(EndConnectorData data, SmallPartCategory smallPartCategory, IFamily family, params IState[] additionalStates)
      : base(data, smallPartCategory, family)
    {
      foreach (var brick in EndBricks)
      {
        brick.AddSuccessors(new IBrick[] { SteelEndBricks.DowelableConcrete });

        // The width and length proxies get gap properties from the wall-anchor one down to the
        // general one, with the gap for data.PaletteType in between; the depth proxy gets only the
        // general depth-or-flange thickness.
        brick.ProvidedStates.Add(
          EndConnectorProperties.WidthProxy.GetState(
            GapProperties.WallAnchorWidthGap,
            GapProperties.AnchorWidthGap,
            PaletteTypes.GetWidthGapProperty(data.PaletteType),
            GapProperties.WidthGap),
          EndConnectorProperties.LengthProxy.GetState(
            GapProperties.WallAnchorLengthGap,
            GapProperties.AnchorLengthGap,
            PaletteTypes.GetLengthGapProperty(data.PaletteType),
            GapProperties.LengthGap),
          EndConnectorProperties.DepthOrFlangeProxy.GetState(
            GapProperties.DepthOrFlangeThickness));

        // Extra states from the caller come last; none are added when the params array is empty.
        brick.ProvidedStates.Add(additionalStates);
      }
    }
  }
}

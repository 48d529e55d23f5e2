/*
 * Every end brick from the flat base palette gets DowelableConcrete as its successor. Each brick
 * also gets width, length and depth proxy states built from ordered lists of gap properties,
 * followed by the caller's extra states. There is no inner posline marker, and the depth proxy
 * uses only DepthOrFlangeThickness.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  public class WallAnchorPalette: FlatEndConnectorPalette {
    public WallAnchorPalette(IBaseData data, IFamily family, IEndPaletteType paletteType, params IState[] additionalStates): base(data, family, paletteType) {
      foreach (var brick in EndBricks) {
        brick.AddSuccessors(SteelEndBricks.DowelableConcrete);
        brick.ProvidedStates.Add(
          EndConnectorProperties.WidthProxy.GetState(GapProperties.WallAnchorWidthGap, GapProperties.AnchorWidthGap, PaletteTypes.GetWidthGapProperty(paletteType), GapProperties.WidthGap),
          EndConnectorProperties.LengthProxy.GetState(GapProperties.WallAnchorLengthGap, GapProperties.AnchorLengthGap, PaletteTypes.GetLengthGapProperty(paletteType), GapProperties.LengthGap),
          EndConnectorProperties.DepthOrFlangeProxy.GetState(GapProperties.DepthOrFlangeThickness)
        );
        // Because the parameter is params, it may be empty when the caller passes no extra states.
        brick.ProvidedStates.Add(additionalStates);
      }
    }
  }
}

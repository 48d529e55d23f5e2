/*
 * Every end brick from the flat base palette gets RegularFlatSteel as its successor. Each brick
 * also gets a fixed set of provided states: the inner posline end marker plus width, length and
 * depth proxies built from ordered lists of gap properties. The caller's extra states are added
 * after these.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  public class SteelAnchorPalette: FlatEndConnectorPalette {
    public SteelAnchorPalette(IBaseData data, IFamily family, IEndPaletteType paletteType, params IState[] additionalStates): base(data, family, paletteType) {
      foreach (var brick in EndBricks) {
        brick.AddSuccessors(SteelEndBricks.RegularFlatSteel);
        brick.ProvidedStates.Add(
          SteelPackageProperties.EndOnInnerPosline.Present,
          EndConnectorProperties.WidthProxy.GetState(GapProperties.SteelAnchorWidthGap, GapProperties.AnchorWidthGap, PaletteTypes.GetWidthGapProperty(PaletteType), GapProperties.WidthGap),
          EndConnectorProperties.LengthProxy.GetState(GapProperties.SteelAnchorLengthGap, GapProperties.AnchorLengthGap, PaletteTypes.GetLengthGapProperty(PaletteType), GapProperties.LengthGap),
          EndConnectorProperties.DepthOrFlangeProxy.GetState(GapProperties.ClampingFlangeThickness, GapProperties.DepthOrFlangeThickness)
        );
        // Because the parameter is params, it may be empty when the caller passes no extra states.
        brick.ProvidedStates.Add(additionalStates);
      }
    }
  }
}

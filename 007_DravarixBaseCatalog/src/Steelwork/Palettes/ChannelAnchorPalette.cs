/*
 * Adds cast-in channel behaviour to a flat end connector palette. After the base constructor has
 * built the palette, each of its end bricks gets the cast-in channel brick as a further successor.
 * Each also provides width, length and depth-or-flange proxy states, plus any extra states the
 * caller passes in.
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
  public class ChannelAnchorPalette : FlatEndConnectorPalette
  {
    public ChannelAnchorPalette(EndConnectorData data, SmallPartCategory smallPartCategory, IFamily family, params IState[] additionalStates) : base(data, smallPartCategory, family)
    {
      foreach (var regular in EndBricks)
      {
        regular.AddSuccessors(SteelEndBricks.CastInChannel);
        // The width and length proxies each receive four gap properties, from the channel-specific
        // gap through the anchor gap and the palette-type gap to the general gap.
        regular.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(GapProperties.CastInChannelWidthGap, GapProperties.AnchorWidthGap, PaletteTypes.GetWidthGapProperty(data.PaletteType), GapProperties.WidthGap), 
          EndConnectorProperties.LengthProxy.GetState(GapProperties.CastInChannelLengthGap, GapProperties.AnchorLengthGap, PaletteTypes.GetLengthGapProperty(data.PaletteType), GapProperties.LengthGap),
          EndConnectorProperties.DepthOrFlangeProxy.GetState(GapProperties.DepthOrFlangeThickness));
        regular.ProvidedStates.Add(additionalStates);
      }
    }
  }
}

/*
 * Builds a flat end connector palette for channel connectors, with no small part category. Every
 * brick in the palette is given a slot demand chosen from its positioning. Each end brick provides
 * width, length and depth-or-flange proxy states plus any extra states the caller passes in.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
  public class ChannelConnectorPalette : FlatEndConnectorPalette
  {
    public ChannelConnectorPalette(EndConnectorData data, IFamily family, params IState[] additionalStates) : base(data, null, family)
    {
      foreach (var brick in All)
      {
        // The checks run in this order and only the first match applies. A positioning that is
        // partly in both the top/bottom/centre group and a side group therefore demands only the
        // slot towards the attached profile.
        if (brick.Positioning.IsPartlyIn(Positioning.Top, Positioning.Bottom, Positioning.CenterTop, Positioning.CenterBottom, Positioning.CenterNA, Positioning.CenterNB, Positioning.CenterNC, Positioning.CenterND))
        {
          brick.Demand(ProfileProperties.Slot.OnOwningTowardsAttached);
        }
        else if (brick.Positioning.IsPartlyIn(Positioning.FirstSide, Positioning.CenterFirstSide))
        {
          brick.Demand(ProfileProperties.Slot.OnOwningAtFirstSide);
        }
        else if (brick.Positioning.IsPartlyIn(Positioning.SecondSide, Positioning.CenterSecondSide))
        {
          brick.Demand(ProfileProperties.Slot.OnOwningAtSecondSide);
        }
        else
        {
          // A positioning in none of the groups is only logged: the brick gets no slot demand and
          // construction goes on.
          DravarixLog.Error($"Missing Slot requirement for {brick.Positioning} in {data.Caption}");
        }
      }

      foreach (var endBrick in EndBricks)
      {
        // Unlike the anchor palette, the width and length proxies here get three gaps each: slot
        // gap, palette-type gap, then the general gap.
        endBrick.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(GapProperties.SlotWidthGap, PaletteTypes.GetWidthGapProperty(data.PaletteType), GapProperties.WidthGap),
          EndConnectorProperties.LengthProxy.GetState(GapProperties.SlotLengthGap, PaletteTypes.GetLengthGapProperty(data.PaletteType), GapProperties.LengthGap),
          EndConnectorProperties.DepthOrFlangeProxy.GetState(GapProperties.DepthOrFlangeThickness));
        endBrick.ProvidedStates.Add(additionalStates);
      }
    }
  }
}

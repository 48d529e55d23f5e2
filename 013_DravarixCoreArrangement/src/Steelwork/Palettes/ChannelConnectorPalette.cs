/*
 * Sets up a flat-end connector palette for channel connectors. Every brick in All is told which
 * slot of the owning profile it needs, chosen from its positioning. Each end brick then gets
 * width, length and depth-or-flange states built from slot gaps, plus the caller's extra states.
 * Unlike the anchor palette, no successors are added.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes
{
    public class ChannelConnectorPalette : FlatEndConnectorPalette
    {
   
        public ChannelConnectorPalette(IBaseData data, IFamily family, IEndPaletteType paletteType,
                                       params IState[] additionalStates)
            : base(data, family, paletteType)
        {
            // Runs over all bricks, not just end bricks, so seniors, juniors and quattros also get
            // a slot demand. The foreach casts each brick to IPositionedSteelBrick.
            foreach (IPositionedSteelBrick brick in All)
            {
                // The groups are tested in order and the first one containing the positioning
                // wins. Sole-plate ends and adapter positions demand the slot towards the attached
                // part, first-side positions the slot at the first side, and second-side positions
                // the slot at the second side. Example: DepthOrFlangeAtFirstSide matches only the
                // second group, so it demands OnOwningAtFirstSide. A positioning in no group only
                // logs an error and gets no slot demand.
                if (brick.Positioning.
                    IsPartlyIn(Positioning.FirstSolePlateEnd,
                               Positioning.SecondSolePlateEnd,
                               Positioning.DepthOrFlangeCenterAdapterFrom,
                               Positioning.DepthOrFlangeCenterAdapterTowards,
                               Positioning.WebOrClampedFlangeFirstSideAdapterFrom,
                               Positioning.WebOrClampedFlangeSecondSideAdapterFrom))
                    brick.Demand(ProfileProperties.Slot.OnOwningTowardsAttached);
                else if (brick.Positioning.
                         IsPartlyIn(Positioning.WithFirstSideOnCenterLine,
                                    Positioning.DepthOrFlangeAtFirstSide))
                    brick.Demand(ProfileProperties.Slot.OnOwningAtFirstSide);
                else if (brick.Positioning.
                         IsPartlyIn(Positioning.WithSecondSideOnCenterLine,
                                    Positioning.DepthOrFlangeAtSecondSide))
                    brick.Demand(ProfileProperties.Slot.OnOwningAtSecondSide);
                else
                    DravarixLog.Error($"Missing Slot requirement for {brick.Positioning} in {data.Caption}");
            }

            // Width and length list the slot-specific gap first, then the palette type's gap
            // property, then the generic gap. Depth uses DepthOrFlangeThickness only.
            foreach (IBrick end in EndBricks)
            {
                end.ProvidedStates.Add(
                                       EndConnectorProperties.WidthProxy.
                                                              GetState(GapProperties
                                                                           .SlotWidthGap,
                                                                       paletteType
                                                                           .GetWidthGapProperty
                                                                           (),
                                                                       GapProperties
                                                                           .WidthGap),
                                       EndConnectorProperties.LengthProxy.
                                                              GetState(GapProperties
                                                                           .SlotLengthGap,
                                                                       paletteType
                                                                           .GetLengthGapProperty
                                                                           (),
                                                                       GapProperties
                                                                           .LengthGap),
                                       EndConnectorProperties.DepthOrFlangeProxy.
                                                              GetState(
                                                                       GapProperties
                                                                           .
                                                                           DepthOrFlangeThickness));
                // Caller states come after the gap states on each end brick.
                end.ProvidedStates.Add(additionalStates);
            }

        }
    }
}

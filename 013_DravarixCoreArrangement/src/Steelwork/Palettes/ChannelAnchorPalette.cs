/*
 * Sets up a flat-end connector palette for channel anchors. After the base constructor has
 * produced the bricks, each end brick gets DowelableConcrete successors and provided states for
 * width, length and depth-or-flange. The caller's extra states are added after those.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes
{
    public class ChannelAnchorPalette : FlatEndConnectorPalette
    {
        /// <summary>
        /// additionalStates may be empty. The same states go to every end brick.
        /// </summary>
        public ChannelAnchorPalette(IBaseData data, IFamily family, IEndPaletteType paletteType,
                                    params IState[] additionalStates)
            : base(data, family, paletteType)
        {
            // Bricks found only in StartBricks are not touched here.
            foreach (IBrick end in EndBricks)
            {
                // Lets dowelable concrete follow each end brick.
                end.AddSuccessors(
                                  SteelEndBricks.DowelableConcrete);
                // Each proxy gets its gap properties in this order: channel and anchor gaps first,
                // then the palette type's own width or length gap property, then the generic
                // WidthGap or LengthGap. Depth uses only DepthOrFlangeThickness. GetState decides
                // how the list is resolved.
                end.ProvidedStates.Add(
                                       EndConnectorProperties.WidthProxy.
                                                              GetState(
                                                                       GapProperties
                                                                           .CastInChannelWidthGap,
                                                                       GapProperties
                                                                           .AnchorWidthGap,
                                                                       paletteType
                                                                           .GetWidthGapProperty
                                                                           (),
                                                                       GapProperties
                                                                           .WidthGap),
                                       EndConnectorProperties.LengthProxy.
                                                              GetState(
                                                                       GapProperties
                                                                           .
                                                                           CastInChannelLengthGap,
                                                                       GapProperties
                                                                           .AnchorLengthGap,
                                                                       paletteType
                                                                           .GetLengthGapProperty
                                                                           (),
                                                                       GapProperties
                                                                           .LengthGap),
                                       EndConnectorProperties.DepthOrFlangeProxy.
                                                              GetState(
                                                                       GapProperties
                                                                           .
                                                                           DepthOrFlangeThickness)
                    );
                // Caller states are added after the gap states.
                end.ProvidedStates.Add(additionalStates);
            }
        }
    }
}

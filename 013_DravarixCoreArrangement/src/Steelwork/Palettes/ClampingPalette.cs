/*
 * Sets up a steel connector set palette for clamping connections. The base constructor has already
 * built the four lonely adapter bricks and run Enrich, so EndBricks holds those four. Each one
 * gets ClampableFlange successors, width, length and depth-or-flange states assembled from
 * clamping and adapter gap properties, and finally the caller's extra states.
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
    public class ClampingPalette : SteelConnectorSetPalette
    {
        /// <summary>
        /// additionalStates may be empty. The same array is added to every end brick.
        /// </summary>
        public ClampingPalette(IBaseData data, IFamily family, IEndPaletteType paletteType,
            params IState[] additionalStates)
            : base(data, family, paletteType)
        {
            foreach (IBrick end in EndBricks)
            {
                // Lets a clampable flange follow each end brick.
                end.AddSuccessors(SteelEndBricks.ClampableFlange);
                // Width takes six gap properties: clamping adapter, clamping, the palette type's
                // adapter and plain width gaps, then the generic adapter and width gaps. Length
                // has no clamping entry and starts with the palette type's properties. Depth lists
                // ClampingFlangeThickness before DepthOrFlangeThickness. PaletteType here is the
                // set palette's IEndPaletteType, which supplies the adapter gap getters.
                end.ProvidedStates.Add(
                                       EndConnectorProperties.WidthProxy.
                                                              GetState(GapProperties
                                                                           .ClampingAdapterWidthGap,
                                                                       GapProperties
                                                                           .ClampingWidthGap,
                                                                       PaletteType
                                                                           .GetAdapterWidthGapProperty
                                                                           (),
                                                                       PaletteType
                                                                           .GetWidthGapProperty
                                                                           (),
                                                                       GapProperties
                                                                           .AdapterWidthGap,
                                                                       GapProperties
                                                                           .WidthGap),
                                       EndConnectorProperties.LengthProxy.
                                                              GetState(PaletteType
                                                                           .GetAdapterLengthGapProperty
                                                                           (),
                                                                       PaletteType
                                                                           .GetLengthGapProperty
                                                                           (),
                                                                       GapProperties
                                                                           .AdapterLengthGap,
                                                                       GapProperties
                                                                           .LengthGap),
                                       EndConnectorProperties.DepthOrFlangeProxy.
                                                              GetState(
                                                                       GapProperties
                                                                           .ClampingFlangeThickness,
                                                                       GapProperties
                                                                           .DepthOrFlangeThickness));
                // Extra states come after the gap states.
                end.ProvidedStates.Add(additionalStates);
            }
        }
    }
}

/*
 * Turns every end brick of a clamping palette into a counterplate that can follow a clampable
 * flange. Each brick in EndBricks, which the base constructor must already have filled, gets
 * ClampableFlange successors and three provided states. These cover width, length and depth or
 * flange thickness, each built from clamping gap properties, the palette type's own gap properties
 * and general fallbacks. The caller's additional states are appended last.
 */
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    /// <summary>
    ///     Palette for large pieces – could be wider than flange width plus two times gap.
    ///     So can not be seen as adapter, can be seen as counterplate connectable to clamping flange.
    /// </summary>
    public class ClampingPalette : SteelConnectorSetPalette
    {
        public ClampingPalette(EndConnectorData data, IFamily family, params IState[] additionalStates)
            : base(data, family)
        {
            foreach (EndConnectorBrick c in EndBricks)
            {
                c.AddSuccessors(SteelEndBricks.ClampableFlange);

                // The palette-type lookups inside can return null: both width lookups do for
                // Single, Pair and Line, and the adapter length lookup does for Single and
                // CrossPair.
                c.ProvidedStates.Add(
                    EndConnectorProperties.WidthProxy.GetState(
                        GapProperties.ClampingAdapterWidthGap,
                        GapProperties.ClampingWidthGap,
                        PaletteTypes.GetAdapterWidthGapProperty(PaletteType),
                        PaletteTypes.GetWidthGapProperty(PaletteType),
                        GapProperties.AdapterWidthGap,
                        GapProperties.WidthGap),
                    EndConnectorProperties.LengthProxy.GetState(
                        PaletteTypes.GetAdapterLengthGapProperty(PaletteType),
                        PaletteTypes.GetLengthGapProperty(PaletteType),
                        GapProperties.AdapterLengthGap,
                        GapProperties.LengthGap),
                    EndConnectorProperties.DepthOrFlangeProxy.GetState(
                        GapProperties.ClampingFlangeThickness,
                        GapProperties.DepthOrFlangeThickness));

                c.ProvidedStates.Add(additionalStates);
            }
        }
    }
}

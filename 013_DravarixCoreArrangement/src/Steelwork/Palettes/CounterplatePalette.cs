/*
 * Sets up a steel connector set palette for counterplates. It works on the four lonely end bricks
 * built by the base constructor. Each gets a counterplatable web as successor, and counterplatable
 * flanges too when asked. Each is also marked as ending on the outer position line and given
 * width, length and depth states from counterplate and adapter gaps, followed by the caller's
 * extra states.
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
    public class CounterplatePalette : SteelConnectorSetPalette
    {
        /// <summary>
        /// withFlange decides whether flanges may follow as well as webs. additionalStates may be
        /// empty.
        /// </summary>
        public CounterplatePalette(IBaseData data, IFamily family, IEndPaletteType paletteType,
                                   bool withFlange, params IState[] additionalStates)
            : base(data, family, paletteType)
        {
            foreach (IBrick end in EndBricks)
            {
                // The web successor below is added in both cases, so with withFlange false only a
                // web can follow.
                if (withFlange)
                    end.AddSuccessors(SteelEndBricks.CounterplatableFlange);
                end.AddSuccessor(SteelEndBricks.CounterplatableWeb);

                // Unlike clamping, each end also provides EndOnOuterPosline.Present. Width runs
                // from the counterplate adapter and counterplate gaps, through the palette type's
                // adapter and width properties, to the generic adapter and width gaps. Length
                // starts with the palette type's properties. Depth puts CounterplateDepthGap
                // before DepthOrFlangeThickness.
                end.ProvidedStates.Add(
                                       SteelPackageProperties.EndOnOuterPosline.Present,
                                       EndConnectorProperties.WidthProxy.
                                                              GetState(GapProperties
                                                                           .
                                                                           CounterplateAdapterWidthGap,
                                                                       GapProperties
                                                                           .
                                                                           CounterplateWidthGap,
                                                                       PaletteType
                                                                           .GetAdapterWidthGapProperty
                                                                           (),
                                                                       PaletteType
                                                                           .GetWidthGapProperty
                                                                           (),
                                                                       GapProperties
                                                                           .
                                                                           AdapterWidthGap,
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
                                                                           .
                                                                           CounterplateDepthGap,
                                                                       GapProperties
                                                                           .DepthOrFlangeThickness));
                // Caller states are added last.
                end.ProvidedStates.Add(additionalStates);
            }
        }
    }
}

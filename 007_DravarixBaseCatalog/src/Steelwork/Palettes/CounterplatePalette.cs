/*
 * Turns every end brick of a counterplate palette into one that can follow a counterplatable web
 * and, when withFlange is true, a counterplatable flange too. Each brick in EndBricks, already
 * filled by the base constructor, gets the EndOnOuterPosline state plus width, length and depth
 * states, then the caller's additional states.
 */
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public class CounterplatePalette : SteelConnectorSetPalette
    {
        public CounterplatePalette(EndConnectorData data, IFamily family, bool withFlange, params IState[] additionalStates)
            : base(data, family)
        {
            foreach (EndConnectorBrick c in EndBricks)
            {
                // The flange successors are optional, while the web successor below is added in
                // every case.
                if (withFlange)
                {
                    c.AddSuccessors(SteelEndBricks.CounterplatableFlange);
                }
                c.AddSuccessor(SteelEndBricks.CounterplatableWeb);

                // Unlike the clamping palette, width here uses the counterplate gap properties and
                // depth uses the counterplate depth gap instead of a flange thickness. The
                // palette-type lookups can return null for the same types.
                c.ProvidedStates.Add(
                    SteelPackageProperties.EndOnOuterPosline.Present,
                    EndConnectorProperties.WidthProxy.GetState(
                        GapProperties.CounterplateAdapterWidthGap,
                        GapProperties.CounterplateWidthGap,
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
                        GapProperties.CounterplateDepthGap,
                        GapProperties.DepthOrFlangeThickness));
                c.ProvidedStates.Add(additionalStates);
            }
        }
    }
}

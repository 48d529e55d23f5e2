/*
 * Builds SteelEndBrick instances for clamping and counterplating from size bounds. Each method
 * describes the brick with its bounds, demands an owning-steel flag plus range or maximum
 * requirements, and provides three states that map the connector's length, width and
 * depth-or-flange proxies onto owning properties. The combined method returns one brick of each
 * kind built from the same bounds.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class SteelEndBrickFactory
    {
        /// <summary>
        /// The width and flange bounds go to RequireRange and are also written into the description
        /// through FormatAsDistance.
        /// </summary>
        public static SteelEndBrick GetClampableFlange(double minWidth, double maxWidth, double minFlange, double maxFlange)
        {
            var brick = new SteelEndBrick("Clampable Steel Flange between " + minWidth.FormatAsDistance() + " and " + maxWidth.FormatAsDistance() + " width and " + minFlange.FormatAsDistance() + " and " + maxFlange.FormatAsDistance() + " flange thickness");
            brick.Demand(OwningProperties.Clampable);
            brick.Demand(OwningProperties.ClampingWidth.RequireRange(minWidth, maxWidth));
            brick.Demand(OwningProperties.ClampingFlangeThickness.RequireRange(minFlange, maxFlange));
            // Ties the connector's length proxy to GeneralLength, its width proxy to ClampingWidth
            // and its depth-or-flange proxy to ClampingFlangeThickness.
            brick.ProvidedStates.Add(EndConnectorProperties.LengthProxy.GetState(OwningProperties.GeneralLength));
            brick.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(OwningProperties.ClampingWidth));
            brick.ProvidedStates.Add(EndConnectorProperties.DepthOrFlangeProxy.GetState(OwningProperties.ClampingFlangeThickness));
            return brick;
        }

        public static SteelEndBrick GetFlangeCounterplate(double minWidth, double maxWidth, double? maxDepth = null)
        {
            // maxDepth is interpolated directly rather than through FormatAsDistance, so in the
            // text it appears as a raw number.
            var brick = new SteelEndBrick("Counterplatable Steel at Flange Side between " + minWidth.FormatAsDistance() + " and " + maxWidth.FormatAsDistance() + " width" + (maxDepth.HasValue ? $" and at most {maxDepth} depth" : ""));
            brick.Demand(OwningProperties.CounterplatableAtFlangeSide);
            brick.Demand(OwningProperties.CounterplateWidth.RequireRange(minWidth, maxWidth));
            // The depth demand is added only when maxDepth is given; the depth proxy state below
            // is added either way.
            if (maxDepth.HasValue) brick.Demand(OwningProperties.CounterplateDepth.RequireMax(maxDepth.Value));
            brick.ProvidedStates.Add(EndConnectorProperties.LengthProxy.GetState(OwningProperties.GeneralLength));
            brick.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(OwningProperties.CounterplateWidth));
            brick.ProvidedStates.Add(EndConnectorProperties.DepthOrFlangeProxy.GetState(OwningProperties.CounterplateDepth));
            return brick;
        }

        /// <summary>
        /// Uses the same width and depth properties and requirements as the flange counterplate;
        /// only the demanded flag CounterplatableAtWebSide and the description differ.
        /// </summary>
        public static SteelEndBrick GetWebCounterplate(double minWidth, double maxWidth, double? maxDepth = null)
        {
            var brick = new SteelEndBrick("Counterplatable Steel at Web Side between " + minWidth.FormatAsDistance() + " and " + maxWidth.FormatAsDistance() + " steel depth" + (maxDepth.HasValue ? $" and at most {maxDepth} width" : ""));
            brick.Demand(OwningProperties.CounterplatableAtWebSide);
            brick.Demand(OwningProperties.CounterplateWidth.RequireRange(minWidth, maxWidth));
            if (maxDepth.HasValue) brick.Demand(OwningProperties.CounterplateDepth.RequireMax(maxDepth.Value));
            brick.ProvidedStates.Add(EndConnectorProperties.LengthProxy.GetState(OwningProperties.GeneralLength));
            brick.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(OwningProperties.CounterplateWidth));
            brick.ProvidedStates.Add(EndConnectorProperties.DepthOrFlangeProxy.GetState(OwningProperties.CounterplateDepth));
            return brick;
        }

        /// <summary>
        /// Returns the clamping, flange-counterplate and web-counterplate bricks in that order. All
        /// three share the width bounds and maxDepth, while the flange bounds are used only by the
        /// clamping brick.
        /// </summary>
        public static TypedTuple<SteelEndBrick> GetClampingAndAllCounterplateEndBricks(double minWidth, double maxWidth, double minFlange, double maxFlange, double? maxDepth = null)
        {
            return new TypedTuple<SteelEndBrick>(GetClampableFlange(minWidth, maxWidth, minFlange, maxFlange), GetFlangeCounterplate(minWidth, maxWidth, maxDepth), GetWebCounterplate(minWidth, maxWidth, maxDepth));
        }
    }
}

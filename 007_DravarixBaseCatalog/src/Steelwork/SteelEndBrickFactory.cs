/*
 * Builds end bricks that describe what an owning member must offer at a beam end. SteelEndBrick
 * demands any requirements passed to its constructor. The factory methods create parameterised
 * bricks that demand an owning capability plus gap ranges, and provide proxy states that map the
 * end connector's length, width and depth onto those gap properties. SteelEndBricks holds fixed,
 * unparameterised instances whose demands are attached in its static constructor.
 */
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class SteelEndBrick : EndBrick
    {
        /// <summary>
        /// Passes the caption to EndBrick and demands every requirement given; with no requirements
        /// the brick starts with no demands.
        /// </summary>
        public SteelEndBrick(string caption, params IRequirement[] requirements) : base(caption)
        {
            this.Demand(requirements);
        }
    }

    public static class SteelEndBrickFactory
    {
        public static SteelEndBrick GetClampableFlange(double minWidth, double maxWidth, double minFlange, double maxFlange)
        {
            // The caption embeds all four limits, formatted as distances, so bricks with different
            // ranges can be told apart by caption.
            var brick = new SteelEndBrick("Clampable Steel Flange between " + minWidth.FormatAsDistance() + " and " + maxWidth.FormatAsDistance() + " width and " + minFlange.FormatAsDistance() + " and " + maxFlange.FormatAsDistance() + " flange thickness");

            brick.Demand(OwningProperties.Clampable);
            // The width and the flange thickness are each demanded as an inclusive-looking min–max
            // range built by RequireRange from the arguments as passed.
            brick.Demand(GapProperties.ClampingWidthGap.RequireRange(minWidth, maxWidth));
            brick.Demand(GapProperties.ClampingFlangeThickness.RequireRange(minFlange, maxFlange));

            // The length proxy points at GapProperties.LengthGap, although this brick demands no
            // length range; only width and flange thickness are constrained.
            brick.ProvidedStates.Add(EndConnectorProperties.LengthProxy.GetState(GapProperties.LengthGap));
            brick.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(GapProperties.ClampingWidthGap));
            brick.ProvidedStates.Add(EndConnectorProperties.DepthOrFlangeProxy.GetState(GapProperties.ClampingFlangeThickness));

            return brick;
        }

        public static SteelEndBrick GetFlangeCounterplate(double minWidth, double maxWidth, double? maxDepth = null)
        {
            // The optional depth limit is inserted into the caption through string.Format, not
            // FormatAsDistance, and appears only when a limit is given.
            var brick = new SteelEndBrick("Counterplatable Steel at Flange Side between " + minWidth.FormatAsDistance() + " and " + maxWidth.FormatAsDistance() + " width" + (maxDepth.HasValue ? string.Format(" and at most {0} depth", maxDepth) : ""));

            brick.Demand(OwningProperties.CounterplatableAtFlangeSide);
            brick.Demand(GapProperties.CounterplateWidthGap.RequireRange(minWidth, maxWidth));
            // Without maxDepth no depth demand is added, so the counterplate depth gap has no
            // upper bound from this brick.
            if (maxDepth.HasValue) brick.Demand(GapProperties.CounterplateDepthGap.RequireMax(maxDepth.Value));

            brick.ProvidedStates.Add(EndConnectorProperties.LengthProxy.GetState(GapProperties.LengthGap));
            brick.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(GapProperties.CounterplateWidthGap));
            // The depth proxy points at the counterplate depth gap, whether or not a maximum was
            // demanded for it.
            brick.ProvidedStates.Add(EndConnectorProperties.DepthOrFlangeProxy.GetState(GapProperties.CounterplateDepthGap));

            return brick;
        }

        public static SteelEndBrick GetWebCounterplate(double minWidth, double maxWidth, double? maxDepth = null)
        {
            // Demands the same width-gap range and optional depth cap as GetFlangeCounterplate;
            // only the owning capability and the caption wording differ.
            var brick = new SteelEndBrick("Counterplatable Steel at Web Side between " + minWidth.FormatAsDistance() + " and " + maxWidth.FormatAsDistance() + " steel depth" + (maxDepth.HasValue ? string.Format(" and at most {0} width", maxDepth) : ""));

            brick.Demand(OwningProperties.CounterplatableAtWebSide);
            brick.Demand(GapProperties.CounterplateWidthGap.RequireRange(minWidth, maxWidth));
            if (maxDepth.HasValue) brick.Demand(GapProperties.CounterplateDepthGap.RequireMax(maxDepth.Value));

            brick.ProvidedStates.Add(EndConnectorProperties.LengthProxy.GetState(GapProperties.LengthGap));
            brick.ProvidedStates.Add(EndConnectorProperties.WidthProxy.GetState(GapProperties.CounterplateWidthGap));
            brick.ProvidedStates.Add(EndConnectorProperties.DepthOrFlangeProxy.GetState(GapProperties.CounterplateDepthGap));

            return brick;
        }

        public static TypedTuple<SteelEndBrick> GetClampingAndAllCounterplateEndBricks(double minWidth, double maxWidth, double minFlange, double maxFlange, double? maxDepth = null)
        {
            // All three bricks share the same width range; the flange limits reach only the clamp
            // brick, and maxDepth reaches only the two counterplate bricks.
            return new TypedTuple<SteelEndBrick>(GetClampableFlange(minWidth, maxWidth, minFlange, maxFlange), GetFlangeCounterplate(minWidth, maxWidth, maxDepth), GetWebCounterplate(minWidth, maxWidth, maxDepth));
        }
    }

    public static class SteelEndBricks
    {
        /// <summary>
        /// Only this brick receives its requirement through the constructor; the others get theirs
        /// in the static constructor below.
        /// </summary>
        public static IBrick UnconnectedEnd = new SteelEndBrick("Unconnected End", SteelConnectionProperties.Unconnected.Require);
        public static IBrick ClampableFlange = new SteelEndBrick("Clampable Flange");
        public static IBrick CounterplatableFlange = new SteelEndBrick("Counterplatable Flange Side");
        public static IBrick CounterplatableWeb = new SteelEndBrick("Counterplatable Web Side");
        public static IBrick RegularFlatSteel = new SteelEndBrick("Regular Flat Steel");
        public static IBrick CrossFlatSteel = new SteelEndBrick("Cross Flat Steel");
        public static IBrick RegularBoltableSteel = new SteelEndBrick("Regular Boltable Steel");
        public static IBrick CrossBoltableSteel = new SteelEndBrick("Cross Boltable Steel");
        public static IBrick DowelableConcrete = new SteelEndBrick("Dowelable Concrete");
        public static IBrick CastInChannel = new SteelEndBrick("Cast-In channel");
        public static IBrick SteelWall = new SteelEndBrick("Steel Wall");
        /// <summary>
        /// Static field initialisers run before this body, so every field is already constructed
        /// when its demand is added.
        /// </summary>
        static SteelEndBricks()
        {
            ClampableFlange.Demand(OwningProperties.Clampable);
            CounterplatableFlange.Demand(OwningProperties.CounterplatableAtFlangeSide);
            CounterplatableWeb.Demand(OwningProperties.CounterplatableAtWebSide);
            RegularFlatSteel.Demand(OwningProperties.RegularFlat);
            CrossFlatSteel.Demand(OwningProperties.CrossFlat);
            RegularBoltableSteel.Demand(OwningProperties.RegularBoltable);
            CrossBoltableSteel.Demand(OwningProperties.CrossBoltable);
            // The three concrete bricks demand the same single property and differ only in
            // caption.
            DowelableConcrete.Demand(SteelConnectionProperties.OwningIsConcrete);
            CastInChannel.Demand(SteelConnectionProperties.OwningIsConcrete);
            SteelWall.Demand(SteelConnectionProperties.OwningIsConcrete);
        }
    }
}

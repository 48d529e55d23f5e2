/*
 * Declares the shared pipe end bricks used by the pipe base types, each demanding one owning
 * property. It also declares a helper brick and a steel clamp palette for steel without a clamp.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Pipework.Fullblock;
using Dravarix.Base.Catalog.Combinatorics;

namespace Dravarix.Base.Catalog.Pipework
{
    public static class PipeEndBricks
    {
        public static readonly PipeEndBrick Concrete =
            new PipeEndBrick(
                "Concrete",
                Steelwork.SteelConnectionProperties.OwningIsConcrete);
        /// <summary>
        /// ClampableSteel demands OwningProperties.Clampable, and the two weldable bricks demand
        /// the regular and cross flat side properties.
        /// </summary>
        public static readonly PipeEndBrick ClampableSteel =
            new PipeEndBrick(
                "Clampable Steel",
                OwningProperties.Clampable);
        public static readonly PipeEndBrick RegularWeldableSteel =
            new PipeEndBrick(
                "Regular Weldable Steel",
                OwningProperties.RegularFlat);
        public static readonly PipeEndBrick CrossWeldableSteel =
            new PipeEndBrick(
                "Weldable Steel",
                OwningProperties.CrossFlat);
        /// <summary>
        /// The helper brick is created once and shared with the palette built from it.
        /// </summary>
        public static readonly IBrick LooseSteelClampHelper = new HelperBrick("Without Clamp");
        public static readonly ISteelClampPalette LooseSteelClampHelperPalette = new SteelClampHelperPalette(LooseSteelClampHelper);
    }

    public class PipeEndBrick : EndBrick
    {
        /// <summary>
        /// Without an explicit value, the fallback clamping width is 0.
        /// </summary>
        public PipeEndBrick(string caption, params IRequirable[] requirables) : this(caption, 0, requirables) { }
        public PipeEndBrick(string caption, double fallbackClampingWidth, params IRequirable[] requirables) : base(caption)
        {
            FallbackClampingWidth = fallbackClampingWidth;
            this.Demand(requirables);
        }
        public double FallbackClampingWidth { get; set; }
    }
}

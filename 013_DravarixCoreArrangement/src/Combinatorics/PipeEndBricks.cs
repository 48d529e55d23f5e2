/*
 * Three shared PipeEndBrick instances, each pairing a caption with one owning or steel-connection
 * property. Because they are static, every caller gets the same objects.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    public static class PipeEndBricks
    {
        public static PipeEndBrick Concrete { get; } = new PipeEndBrick("Concrete", SteelConnectionProperties.OwningIsConcrete);
        public static PipeEndBrick ClampableSteel { get; } = new PipeEndBrick("Clampable Steel", OwningProperties.Clampable);
        public static PipeEndBrick CrossWeldableSteel { get; } = new PipeEndBrick("Weldable Steel", OwningProperties.CrossFlat);
    }
}

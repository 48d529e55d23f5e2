/*
 * Holds shared property objects grouped by the part they describe: the attached member, start
 * connector offsets, central connector directions, bracing and crosses. Each one is created once
 * by a static initializer and carries its caption. Distances are DistanceRangeProperty, flags are
 * PresentProperty with a null group, and typed values are ObjectProperty.
 */
using Dravarix.Core.Arrangement.Configuration;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class AttachedProperties
    {
        public static IRangeProperty Width = new DistanceRangeProperty("Width of Attached (normal side)");
        public static IRangeProperty Depth = new DistanceRangeProperty("Depth of Attached (`side` side)");
        public static IPresentProperty AttachedIsAlmostVertical = new PresentProperty("Attached is almost vertical (±10°)", null);
        public static IPresentProperty AttachedIsAlmostHorizontal = new PresentProperty("Attached is almost horizontal (±10°)", null);
    }


    public static class StartConnectorProperties
    {
        //We use the term »Offset« instead of »Gap«. Therefore we can use it also for other than necessary gap.

        public static IRangeProperty XOffset { get; } = new DistanceRangeProperty("X Offset");
        /// <summary>
        /// Y is split into two offsets, One and Two, while X and Z have a single offset each.
        /// </summary>
        public static IRangeProperty YOffsetOne { get; } = new DistanceRangeProperty("Y Offset One");
        public static IRangeProperty YOffsetTwo { get; } = new DistanceRangeProperty("Y Offset Two");
        public static IRangeProperty ZOffset { get; } = new DistanceRangeProperty("Z Offset");
    }
}

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class CentralConnectorProperties
    {
        /// <summary>
        /// Eight flags, one for each combination of position (top, bottom, first side, second side)
        /// and direction (up or down). Up and down are separate objects rather than one property
        /// with two values.
        /// </summary>
        public static IPresentProperty TopUpwards { get; } = new PresentProperty("Top goes upwards", null);
        public static IPresentProperty BottomUpwards { get; } = new PresentProperty("Bottom goes upwards", null);
        public static IPresentProperty FirstSideUpwards { get; } = new PresentProperty("First side goes upwards", null);
        public static IPresentProperty SecondSideUpwards { get; } = new PresentProperty("Second side goes upwards", null);
        public static IPresentProperty TopDownwards { get; } = new PresentProperty("Top goes downwards", null);
        public static IPresentProperty BottomDownwards { get; } = new PresentProperty("Bottom goes downwards", null);
        public static IPresentProperty FirstSideDownwards { get; } = new PresentProperty("First side goes downwards", null);
        public static IPresentProperty SecondSideDownwards { get; } = new PresentProperty("Second side goes downwards", null);

        /// <summary>
        /// Z direction Owning same or opposite Z of NA = (Z owning) * (Z attached NA) 
        /// </summary>
        public static IPresentProperty OwningZIsSameOrOppositeToAttachedNa { get; } =
            new PresentProperty("Z direction of Owning is same direction or opposite as Z direction of NA of Attached", null);

        /// <summary>
        /// These two are ObjectProperty&lt;bool&gt; rather than PresentProperty like the flags
        /// above.
        /// </summary>
        public static IObjectProperty<bool> IsPair { get; } = new ObjectProperty<bool>("Is Pair");
        public static IObjectProperty<bool> IsPairAtSideOfAttached { get; } = new ObjectProperty<bool>("Is Pair at side of attached");
    }

    public static class BracingProperties
    {
        /// <summary>
        /// Object properties whose value is another IRangeProperty, which the captions call a proxy
        /// for the section's pre and post bracing.
        /// </summary>
        public static IObjectProperty<IRangeProperty> SectionPreBracingFeed =
            new ObjectProperty<IRangeProperty>("Proxy for pre bracing of section");

        public static IObjectProperty<IRangeProperty> SectionPostBracingFeed =
            new ObjectProperty<IRangeProperty>("Proxy for post bracing of section");

        public static IRangeProperty HalfAttachedDepth { get; } = new DistanceRangeProperty("Half Depth of Attached Plus Plate Thickness");
    }

    public static class CrossProperties
    {
        /// <summary>
        /// Two distances for crosses whose captions differ from their member names: TouchGap reads
        /// Touch Distance and PackageGap reads Gap.
        /// </summary>
        public static IRangeProperty TouchGap { get; } = new DistanceRangeProperty("Touch Distance");
        public static IRangeProperty PackageGap { get; } = new DistanceRangeProperty("Gap");

        /// <summary>
        /// Defines that an cross has the with of the owning.
        /// </summary>
        public static IPresentProperty ExtendsToOwningWidth { get; } =
            new PresentProperty("Extends to Owning Width", null);

        public static IPresentProperty IsInverted { get; } = new PresentProperty("Is Inverted", null);
    }
}

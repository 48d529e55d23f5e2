/*
 * Defines, in one static initializer per class, the named configuration properties that steel
 * connection bricks share, grouped by role: start connectors, central connectors, bracing,
 * crossings, end connectors, a constant zero proxy and connection classification. Each property is
 * built once from a display caption, as a distance proxy, a per-position proxy provider, a
 * distance or angle range, a present flag or a multi-choice flag, and other code refers to these
 * shared instances. Fields inside a class are initialized in textual order. Several later fields
 * read earlier ones (the AddPresentProperty options, ZeroState and the requirements), so moving a
 * declaration above what it reads would make it see null.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Steelwork
{
    /// <summary>
    /// Distance proxies for start connectors. Each measure exists in up to three forms: a single
    /// ForAll proxy, a provider keyed by RelativePositioning, and a provider keyed by absolute
    /// Positioning whose caption carries the "Proxy for" prefix.
    /// </summary>
    public static class StartConnectorProperties
    {
        // If the movements of the brick are all in the same direction,
        //    you need only one set of proxy properties: ForAll (proxy is equivalent)
        // If the movements of the brick vary in direction (like in a pair), 
        //    you need a set for each relative position: (first/second/third and proxy for each)
        public static IProxyProperty DistanceToFirstForAll { get; } =
            ProxyProperty.ForDistance("Y Distance One For All");

        public static IProxyProperty DistanceToSecondForAll { get; } =
            ProxyProperty.ForDistance("Y Distance Two For All");

        public static IProxyProperty DistanceToThirdForAll { get; } =
            ProxyProperty.ForDistance("Y Distance Three For All");

        /// <summary>
        /// These providers are keyed by RelativePositioning, the same values (Top, Bottom, Right,
        /// Left) that RelativePositioningExtensions.ToAbsolute turns into absolute positions.
        /// </summary>
        public static IProxyPropertyProvider<RelativePositioning> DistanceToFirst { get; } =
            ProxyPropertyProvider<RelativePositioning>.ForDistance("Y Distance One");

        public static IProxyPropertyProvider<RelativePositioning> DistanceToSecond { get; } =
            ProxyPropertyProvider<RelativePositioning>.ForDistance("Y Distance Two");

        public static IProxyPropertyProvider<RelativePositioning> DistanceToThird { get; } =
            ProxyPropertyProvider<RelativePositioning>.ForDistance("Y Distance Three");

        /// <summary>
        /// These providers are keyed by absolute Positioning rather than relative position. The
        /// "Proxy for" prefix keeps their captions distinct from the relative providers above.
        /// </summary>
        public static IProxyPropertyProvider<Positioning> DistanceToFirstProxy { get; } =
            ProxyPropertyProvider<Positioning>.ForDistance("Proxy for Y Distance One");

        public static IProxyPropertyProvider<Positioning> DistanceToSecondProxy { get; } =
            ProxyPropertyProvider<Positioning>.ForDistance("Proxy for Y Distance Two");

        public static IProxyPropertyProvider<Positioning> DistanceToThirdProxy { get; } =
            ProxyPropertyProvider<Positioning>.ForDistance("Proxy for Y Distance Three");

        /// <summary>
        /// Shares the caption "Width Movement" with the relative provider below, but the two are
        /// separate objects of different types.
        /// </summary>
        public static IProxyProperty WidthMovementForAll { get; } = ProxyProperty.ForDistance("Width Movement");

        public static IProxyPropertyProvider<RelativePositioning> WidthMovement { get; } =
            ProxyPropertyProvider<RelativePositioning>.ForDistance("Width Movement");

        public static IProxyPropertyProvider<Positioning> WidthMovementProxy { get; } =
            ProxyPropertyProvider<Positioning>.ForDistance("Proxy for Width Movement");

        /// <summary>
        /// The ForAll form and the relative provider both use the caption "Explicit Z Span"; the
        /// Positioning provider's caption adds "Proxy for".
        /// </summary>
        public static IProxyProperty ExplicitSpanForAll { get; } = ProxyProperty.ForDistance("Explicit Z Span");

        public static IProxyPropertyProvider<RelativePositioning> ExplicitSpan { get; } =
            ProxyPropertyProvider<RelativePositioning>.ForDistance("Explicit Z Span");

        public static IProxyPropertyProvider<Positioning> ExplicitSpanProxy { get; } =
            ProxyPropertyProvider<Positioning>.ForDistance("Proxy for Explicit Z Span");

        public static IProxyProperty AdditionalSpanForAll { get; } = ProxyProperty.ForDistance("Additional Span");

        public static IProxyPropertyProvider<RelativePositioning> AdditionalSpan { get; } =
            ProxyPropertyProvider<RelativePositioning>.ForDistance("Additional Span");

        public static IProxyPropertyProvider<Positioning> AdditionalSpanProxy { get; } =
            ProxyPropertyProvider<Positioning>.ForDistance("Proxy for Additional Span");

        /// <summary>
        /// Unlike the measures above, this has only a single ForAll-style proxy, with no
        /// per-position provider.
        /// </summary>
        public static IProxyProperty DepthOrFlange { get; } =
            ProxyProperty.ForDistance("Depth or Flange Thickness");
    }

    /// <summary>
    /// Presence flags for central connectors: the vertical attachment side, the upward or downward
    /// movement of each face, the Z direction relative to the attached beam's NA and NB, and
    /// whether the connector is a pair.
    /// </summary>
    public static class CentralConnectorProperties
    {
        // First: is the attached beam above or below the Owning?
        // It is generally at the top but the connector knows its direction in relation to its owning
        public static IPresentProperty ConnectionIsAtTopOfVerticalAttached =
            new PresentProperty("Connection is at top of vertical attached");

        // beam wich is coupled below the owning
        public static IPresentProperty ConnectionIsAtBottomOfVerticalAttached =
            new PresentProperty("Connection is at bottom of vertical attached");

        /// <summary>
        /// Each face has separate Upwards and Downwards flags. They are independent PresentProperty
        /// instances, not options created through a MultiPresentProperty as in
        /// SteelConnectionProperties.
        /// </summary>
        public static IPresentProperty TopUpwards { get; } = new PresentProperty("Top goes upwards");

        public static IPresentProperty BottomUpwards { get; } = new PresentProperty("Bottom goes upwards");

        public static IPresentProperty FirstSideUpwards { get; } = new PresentProperty("First side goes upwards");

        public static IPresentProperty SecondSideUpwards { get; } = new PresentProperty("Second side goes upwards");

        public static IPresentProperty TopDownwards { get; } = new PresentProperty("Top goes downwards");

        public static IPresentProperty BottomDownwards { get; } = new PresentProperty("Bottom goes downwards");

        public static IPresentProperty FirstSideDownwards { get; } =
            new PresentProperty("First side goes downwards");

        public static IPresentProperty SecondSideDownwards { get; } =
            new PresentProperty("Second side goes downwards");

        // second: is the attached beam in same or opposite direction as a coupled owning?
        // It is generally the same, but for stairs the direction of the inclined beam should be alternated
        public static IPresentProperty OwningZIsSameOrOppositeToAttachedNa { get; } =
            new PresentProperty("Z direction of Owning is same direction or opposite as Z direction of NA of Attached");

        /// <summary>
        /// The same check as the NA flag above, made against the Z direction of NB of the attached
        /// beam.
        /// </summary>
        public static IPresentProperty OwningZIsSameOrOppositeToAttachedNb { get; } =
            new PresentProperty("Z direction of Owning is same direction or opposite as Z direction of NB of Attached");

        /// <summary>
        /// Marks a paired connector, the case in which StartConnectorProperties needs a property
        /// set for each relative position rather than the ForAll set.
        /// </summary>
        public static IPresentProperty IsPair { get; } =
            new PresentProperty("Is Pair");

        public static IPresentProperty IsPairAtSideOfAttached { get; } =
            new PresentProperty("Is Pair at side of attached");
    }

    /// <summary>
    /// Distance ranges for bracing geometry. The feed after bracing is held separately as
    /// EndConnectorProperties.PostBracingFeed.
    /// </summary>
    public static class BracingProperties
    {
        public static IRangeProperty PreBracingFeed { get; } = new DistanceRangeProperty("Prebracing Feed");

        public static IRangeProperty VerticalHingeDistance { get; } =
            new DistanceRangeProperty("Vertical Distance of Hinge from attached side");

        /// <summary>
        /// A single range holds the combined value named in the caption, not its two parts.
        /// </summary>
        public static IRangeProperty HalfAttachedDepth { get; } =
            new DistanceRangeProperty("Half Depth of Attached Plus Plate Thickness");
    }

    /// <summary>
    /// Crossing settings: two distance ranges for the touch distance and the gap, plus two flags.
    /// </summary>
    public static class CrossProperties
    {
        public static IRangeProperty TouchGap { get; } = new DistanceRangeProperty("Touch Distance");
        public static IRangeProperty PackageGap { get; } = new DistanceRangeProperty("Gap");
        public static IPresentProperty ExtendsToOwningWidth { get; } = new PresentProperty("Extends to Owning Width");
        public static IPresentProperty IsInverted { get; } = new PresentProperty("Is Inverted");
    }

    /// <summary>
    /// End connector settings that mix flags, distance proxies, and distance and angle ranges.
    /// </summary>
    public static class EndConnectorProperties
    {
        public static IPresentProperty BuildAtSide { get; } = new PresentProperty("Build End Connector at Side");

        public static IPresentProperty BuildForCross { get; } =
            new PresentProperty("Build End Connector on crossing Owning");

        public static IPresentProperty InvertSideConnectorLengthMovement { get; } =
            new PresentProperty("Invert Side Connector Length Movement");

        public static IPresentProperty NoEndInverse { get; } =
            new PresentProperty("No Inverse of Connector at End Side");

        public static IProxyProperty PlateThicknessProxy { get; } =
            ProxyProperty.ForDistance("Proxy for Plate Thickness");

        /// <summary>
        /// Length and width come as proxies; the matching AdditionalLength and AdditionalWidth
        /// ranges below hold the part their captions describe as not covered by the proxy.
        /// </summary>
        public static IProxyProperty LengthProxy { get; } = ProxyProperty.ForDistance("Proxy for Length");
        public static IProxyProperty WidthProxy { get; } = ProxyProperty.ForDistance("Proxy for Width");

        public static IRangeProperty AdditionalLength { get; } =
            new DistanceRangeProperty("Additional length (uncovered by proxy)");

        public static IRangeProperty AdditionalWidth { get; } =
            new DistanceRangeProperty("Additional width (uncovered by proxy)");

        /// <summary>
        /// A separate property from StartConnectorProperties.DepthOrFlange, with its own "Proxy
        /// for" caption.
        /// </summary>
        public static IProxyProperty DepthOrFlangeProxy { get; } =
            ProxyProperty.ForDistance("Proxy for Depth or Flange Thickness");

        // Angle relative x-z
        public static IRangeProperty EndRotation { get; } = new AngleRangeProperty("End Rotation");

        /// <summary>
        /// The adapter movement is a range, while the length, width and depth movements that follow
        /// are distance proxies.
        /// </summary>
        public static IRangeProperty AdapterLengthMovement { get; } =
            new DistanceRangeProperty("Adapter Length Movement");

        public static IProxyProperty LengthMovement { get; } =
            ProxyProperty.ForDistance("Length Movement");

        public static IProxyProperty WidthMovement { get; } =
            ProxyProperty.ForDistance("Width Movement");

        public static IProxyProperty DepthMovement { get; } =
            ProxyProperty.ForDistance("Depth Movement");

        /// <summary>
        /// A range, though its caption "Width Movement" matches the WidthMovement proxy above; only
        /// the member name and type set them apart.
        /// </summary>
        public static IRangeProperty SideWidthMovement { get; } = new DistanceRangeProperty("Width Movement");

        /// <summary>
        /// PreBracingRotation and BracingAngle are angle ranges, unlike the distance ranges around
        /// them.
        /// </summary>
        public static IRangeProperty PreBracingRotation { get; } = new AngleRangeProperty("Prebracing Rotation");

        public static IRangeProperty BracingAngle { get; } = new AngleRangeProperty("Bracing Angle");

        public static IRangeProperty PostBracingFeed { get; } =
            new DistanceRangeProperty("Post Bracing Feed");

        /// <summary>
        /// Three distance ranges for thread bore, thread length and extra thread length.
        /// </summary>
        public static IRangeProperty ThreadBore { get; } = new DistanceRangeProperty("Thread Bore");
        public static IRangeProperty ThreadLength { get; } = new DistanceRangeProperty("Thread Length");
        public static IRangeProperty ThreadExtra { get; } = new DistanceRangeProperty("Extra Thread Length");

        /// <summary>
        /// Correction proxies; their captions limit them to individual bricks.
        /// </summary>
        public static IProxyProperty PlateThicknessCorrection { get; } =
            ProxyProperty.ForDistance("Plate Thickness correction for individual bricks");

        public static IProxyProperty LengthMovementCorrection { get; } =
            ProxyProperty.ForDistance("Length Movement correction for individual bricks");
    }

    /// <summary>
    /// Supplies a distance range named as constant zero, together with a ready-made state list that
    /// holds only its state for 0.
    /// </summary>
    public static class ProxyProperties
    {
        public static IRangeProperty Zero { get; } = new DistanceRangeProperty("Always returns constant state 0");

        /// <summary>
        /// Computed once from Zero, which is declared above and therefore already initialized when
        /// this line runs.
        /// </summary>
        private static IRangeState ZeroState { get; } = Zero.GetState(0);
        /// <summary>
        /// A one-element array that holds only ZeroState.
        /// </summary>
        public static IState[] All { get; } = { ZeroState };
    }

    /// <summary>
    /// Classifies a connection by side, type and cross orientation through multi-choice properties.
    /// It also holds standalone alignment and material flags, and two requirements built from the
    /// alignment flags.
    /// </summary>
    public static class SteelConnectionProperties
    {
        /// <summary>
        /// Each option below is created through ConnectionSide.AddPresentProperty, so it must stay
        /// after the ConnectionSide field it reads.
        /// </summary>
        public static IMultiPresentProperty ConnectionSide = new MultiPresentProperty("Connection Side");
        public static IPresentProperty Start = ConnectionSide.AddPresentProperty("Start");
        public static IPresentProperty End = ConnectionSide.AddPresentProperty("End");
        public static IPresentProperty Passing = ConnectionSide.AddPresentProperty("Passing");

        /// <summary>
        /// Six type options, each created through ConnectionType.
        /// </summary>
        public static IMultiPresentProperty ConnectionType = new MultiPresentProperty("Connection Type");
        public static IPresentProperty Regular = ConnectionType.AddPresentProperty("Regular");
        public static IPresentProperty Cross = ConnectionType.AddPresentProperty("Cross");
        public static IPresentProperty Parallel = ConnectionType.AddPresentProperty("Parallel");
        public static IPresentProperty Bracing = ConnectionType.AddPresentProperty("Bracing");
        public static IPresentProperty Coupling = ConnectionType.AddPresentProperty("Coupling");
        public static IPresentProperty Unconnected = ConnectionType.AddPresentProperty("Unconnected End");

        /// <summary>
        /// Three orientation options, each created through CrossOrientation.
        /// </summary>
        public static IMultiPresentProperty CrossOrientation = new MultiPresentProperty("Cross Orientation");
        public static IPresentProperty CrossParallel = CrossOrientation.AddPresentProperty("Cross Parallel");
        public static IPresentProperty CrossOrthogonal = CrossOrientation.AddPresentProperty("Cross Orthogonal");
        public static IPresentProperty CrossAway = CrossOrientation.AddPresentProperty("Cross Away");

        public static IMultiPresentProperty OwningSectionProfile = new MultiPresentProperty("Owning Section Profile");
        /// <summary>
        /// A standalone PresentProperty, not created through OwningSectionProfile.
        /// </summary>
        public static IPresentProperty OwningIsConcrete = new PresentProperty("Owning is Concrete");
        
        /// <summary>
        /// The alignment flags are standalone PresentProperty instances. The requirements below
        /// combine some of them.
        /// </summary>
        public static IPresentProperty IdenticalProfiles = new PresentProperty("Attached and Owning profile is identical");
        public static IPresentProperty TopAligned = new PresentProperty("Top side of attached is aligned with top of coupled owning");
        public static IPresentProperty BottomAligned = new PresentProperty("Bottom side of attached is aligned with bottom of coupled owning");
        public static IPresentProperty FirstSideAligned = new PresentProperty("First side of attached is aligned with outer owning border");
        public static IPresentProperty SecondSideAligned = new PresentProperty("Second side of attached is aligned with outer owning border");
        public static IPresentProperty CenterAligned = new PresentProperty("Center of attached is aligned with center of owning");

        /// <summary>
        /// Built from the Require members of the two side flags, so it must follow their
        /// declarations.
        /// </summary>
        public static IRequirement RequireBothSidesAligned = new AllOfManyRequirement(FirstSideAligned.Require, SecondSideAligned.Require);
        /// <summary>
        /// Passes the four alignment properties themselves, not their Require members.
        /// </summary>
        public static IRequirement RequireAllSidesAligned = new AllOfManyRequirement(TopAligned, BottomAligned,
            FirstSideAligned, SecondSideAligned);


    }
}

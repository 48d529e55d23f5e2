/*
 * Shared static property objects that steel connection code builds states from. They cover end
 * connector lengths, proxies and movements, a zero proxy state, owning-line features, connection
 * side and type groups, package settings, and position flags with paired requirements for start
 * and end connectors in three roles. Each value is created once during static initialization of
 * its class and then reused by reference; ConnectorExtensions, for example, adds states made from
 * these same instances. Inside each class the order of creation matters, because later members are
 * built from earlier ones.
 */
namespace Dravarix.Core.Arrangement.Steelwork
{
    using Dravarix.Core.Arrangement.Catalog.Profile;
    using Dravarix.Core.Arrangement.Configuration;
    using Dravarix.Base.Catalog.Configuration;
    using Dravarix.Base.Catalog.Elements.Helper;

    /// <summary>
    /// Range properties carry distance values, and the object properties carry a referenced
    /// IRangeProperty. ConnectorExtensions fills PlateThickness, LengthMovement and
    /// SideWidthMovement for the owning side.
    /// </summary>
    public static class EndConnectorProperties
    {
        // Lengths
        public static IRangeProperty PlateThickness { get; } = new DistanceRangeProperty("Plate Thickness");
        // Proxies
        public static IObjectProperty<IRangeProperty> LengthProxy { get; } = new ObjectProperty<IRangeProperty>("Proxy for Length");
        /// <summary>
        /// WidthProxy refers to another range property; AdditionalWidth carries the part of the
        /// width that this proxy leaves uncovered, per its label.
        /// </summary>
        public static IObjectProperty<IRangeProperty> WidthProxy { get; } = new ObjectProperty<IRangeProperty>("Proxy for Width");
        public static IRangeProperty AdditionalWidth { get; } = new DistanceRangeProperty("Additional width (uncovered by proxy)");
        public static IObjectProperty<IRangeProperty> DepthOrFlangeProxy { get; } = new ObjectProperty<IRangeProperty>("Proxy for Depth or Flange Thickness");
        // Rotations
        public static IRangeProperty EndRotation { get; } = new DistanceRangeProperty("End Rotation");
        // Transformations
        public static IRangeProperty LengthMovement { get; } = new DistanceRangeProperty("Length Movement");
        public static IRangeProperty MainWidthMovement { get; } = new DistanceRangeProperty("Width Movement");
        /// <summary>
        /// SideWidthMovement is the member that ConnectorExtensions fills from its optional
        /// sideWidthMovement argument.
        /// </summary>
        public static IRangeProperty SideWidthMovement { get; } = new DistanceRangeProperty("Width Movement");
        // Prebracings
        public static IRangeProperty PreBracingRotation { get; } = new DistanceRangeProperty("Prebracing Rotation");
        public static IRangeProperty PreBracingFeed { get; } = new DistanceRangeProperty("Prebracing Feed");
        // Bracings
        public static IRangeProperty BracingAngle { get; } = new DistanceRangeProperty("Bracing Angle");
        public static IRangeProperty PostBracingFeed { get; } = new DistanceRangeProperty("Post Bracing Feed");
    }



    /// <summary>
    /// Builds a single state of the Zero property with value 0 and exposes it through All.
    /// </summary>
    public static class ProxyProperties
    {
        public static IRangeProperty Zero { get; } = new DistanceRangeProperty("Always returns constant state 0");
        /// <summary>
        /// ZeroState must stay below Zero and above All, because static initializers run in text
        /// order. Above Zero, the GetState call would read a null property and fail type
        /// initialization; below All, the array would capture null. ZeroState has default private
        /// access, so All is the only way to reach it.
        /// </summary>
        static IRangeState ZeroState { get; } = Zero.GetState(0) as IRangeState;
        public static IState[] All = new[] { ZeroState };
    }



    /// <summary>
    /// Describes what an owning line offers to connectors. Distance properties cover width, depth,
    /// clamping, counterplates, doweling and cast-in channels. Presence flags cover clampability,
    /// counterplate sides, flat and boltable sides, and near-vertical or near-horizontal
    /// orientation.
    /// </summary>
    public static class OwningProperties
    {
        public static IRangeProperty Width = new DistanceRangeProperty("Width if used as Owning PLine");
        public static IRangeProperty Depth = new DistanceRangeProperty("Depth if used as Owning PLine");
        public static IRangeProperty GeneralWidth { get; } = new DistanceRangeProperty("Width between end connectors");
        /// <summary>
        /// AddDoubleOwningPositions and AddDoubleCenterOwningPositions fill this property with the
        /// hole spacing or spread.
        /// </summary>
        public static IRangeProperty GeneralLength { get; } = new DistanceRangeProperty("Length between end connectors");
        public static IPresentProperty Clampable = new PresentProperty("Clampable PLine");
        public static IRangeProperty ClampingWidth = new DistanceRangeProperty("Clamping Width");
        public static IRangeProperty ClampingFlangeThickness = new DistanceRangeProperty("Clamping Flange Thickness");
        public static IPresentProperty CounterplatableAtWebSide { get; } = new PresentProperty("Counterplatable at web side");
        public static IPresentProperty CounterplatableAtFlangeSide { get; } = new PresentProperty("Counterplatable at flange side");
        public static IRangeProperty CounterplateWidth { get; } = new DistanceRangeProperty("Counterplate Width");
        public static IRangeProperty CounterplateDepth { get; } = new DistanceRangeProperty("Counterplate Depth");
        public static IRangeProperty DowelingWidth { get; } = new DistanceRangeProperty("Doweling Width");
        public static IRangeProperty DowelingLength { get; } = new DistanceRangeProperty("Doweling Length");
        public static IRangeProperty CastInChannelLength { get; } = new DistanceRangeProperty("Cast-In-Channel Length");
        public static IPresentProperty RegularFlat = new PresentProperty("Regular Flat Side");
        public static IPresentProperty CrossFlat = new PresentProperty("Cross Flat Side");
        public static IPresentProperty RegularBoltable = new PresentProperty("Regular Boltable Side");
        public static IPresentProperty CrossBoltable = new PresentProperty("Cross Boltable Side");
        public static IPresentProperty OwningIsAlmostVertical = new PresentProperty("Owning is almost vertical (±10°)");
        public static IPresentProperty OwningIsAlmostHorizontal = new PresentProperty("Owning is almost horizontal (±10°)");
    }



    /// <summary>
    /// Groups related flags under three MultiPresentProperty parents: ConnectionSide,
    /// ConnectionType and CrossOrientation. Each child flag is created by calling
    /// AddPresentProperty on its parent. OwningSectionProfile is created with no children here.
    /// </summary>
    public static class SteelConnectionProperties
    {
        #region Static Constructor

        /// <summary>
        /// The order of these assignments matters. Each parent must exist before AddPresentProperty
        /// is called on it, and RequireBothSidesAligned reads Require from FirstSideAligned and
        /// SecondSideAligned. Moving it above them would make type initialization fail, and every
        /// later use of the class would then throw.
        /// </summary>
        static SteelConnectionProperties()
        {
            ConnectionSide = new MultiPresentProperty("Connection Side");
            // Start and End take their label text from nameof, so renaming either field also
            // changes its label.
            Start = ConnectionSide.AddPresentProperty(nameof(Start));
            End = ConnectionSide.AddPresentProperty(nameof(End));
            InBetween = ConnectionSide.AddPresentProperty("In Between");

            ConnectionType = new MultiPresentProperty("Connection Type");
            Regular = ConnectionType.AddPresentProperty(nameof(Regular));
            Cross = ConnectionType.AddPresentProperty(nameof(Cross));
            Bracing = ConnectionType.AddPresentProperty(nameof(Bracing));
            // Unconnected is labelled "End Cap" rather than with its member name.
            Unconnected = ConnectionType.AddPresentProperty("End Cap");

            CrossOrientation = new MultiPresentProperty("Cross Orientation");
            CrossParallel = CrossOrientation.AddPresentProperty("Cross Parallel");
            CrossOrthogonal = CrossOrientation.AddPresentProperty("Cross Orthogonal");
            CrossAway = CrossOrientation.AddPresentProperty("Cross Away");

            OwningSectionProfile = new MultiPresentProperty("Owning Section Profile");
            OwningIsConcrete = new PresentProperty("Owning is Concrete");

            FirstSideAligned = new PresentProperty("First side of attached is aligned with outer owning border");
            SecondSideAligned = new PresentProperty("Second side of attached is aligned with outer owning border");
            CenterAligned = new PresentProperty("Center of attached is aligned with center of owning");
            // Combines the Require values of both side flags in one AllOfManyRequirement.
            // CenterAligned takes no part in it.
            RequireBothSidesAligned = new AllOfManyRequirement(FirstSideAligned.Require, SecondSideAligned.Require);
        }

        #endregion

        /// <summary>
        /// These fields have no initializers of their own. They are filled only by the static
        /// constructor above, which runs before any of them is first read.
        /// </summary>
        public static IMultiPresentProperty ConnectionSide;
        public static IPresentProperty Start;
        public static IPresentProperty End;
        public static IPresentProperty InBetween;
        public static IMultiPresentProperty ConnectionType;
        public static IPresentProperty Regular;
        public static IPresentProperty Cross;
        public static IPresentProperty Bracing;
        public static IPresentProperty Unconnected;
        public static IMultiPresentProperty CrossOrientation;
        public static IPresentProperty CrossParallel;
        public static IPresentProperty CrossOrthogonal;
        public static IPresentProperty CrossAway;
        public static IMultiPresentProperty OwningSectionProfile;
        public static IPresentProperty OwningIsConcrete;
        public static IPresentProperty FirstSideAligned;
        public static IPresentProperty SecondSideAligned;
        public static IPresentProperty CenterAligned;
        public static IRequirement RequireBothSidesAligned;
    }



    /// <summary>
    /// Cutback takes its label from nameof. The two subprofile properties are internal, so only
    /// this assembly can reach the required profiles for attached and owning members.
    /// </summary>
    public static class SteelPackageProperties
    {
        public static IRangeProperty Cutback { get; } = new DistanceRangeProperty(nameof(Cutback));
        public static IPresentProperty OwningPLineCutplane { get; } = new PresentProperty("Cutplane is Owning PLine");
        internal static IObjectProperty<ISubProfile> RequiredAttachedSubprofile = new ObjectProperty<ISubProfile>("Required profile for attached");
        internal static IObjectProperty<ISubProfile> RequiredOwningSubprofile = new ObjectProperty<ISubProfile>("Required profile for owning");
        public static IPresentProperty EndOnOuterPosline { get; } = new PresentProperty("Attached ends on outer posline");
        public static IPresentProperty EndOnInnerPosline { get; } = new PresentProperty("Attached ends on inner posline");
    }



    /// <summary>
    /// Four position flags and four requirements. Each requirement is a OneOfManyRequirement over
    /// the Require of one vertical flag (Top or Bottom) and one center flag (First or Second). The
    /// flags must stay above the requirements: static initializers run in text order, so a
    /// requirement placed first would read a null flag and fail type initialization.
    /// </summary>
    public static class LonelyStartSteelProperties
    {
        public static IPresentProperty Top { get; } = new PresentProperty("LonelyTop");
        public static IPresentProperty Bottom { get; } = new PresentProperty("LonelyBottom");
        public static IPresentProperty First { get; } = new PresentProperty("LonelyFirstCenter");
        public static IPresentProperty Second { get; } = new PresentProperty("LonelySecondCenter");
        public static IRequirement TopFirst { get; } = new OneOfManyRequirement(Top.Require, First.Require);
        public static IRequirement TopSecond { get; } = new OneOfManyRequirement(Top.Require, Second.Require);
        public static IRequirement BottomFirst { get; } = new OneOfManyRequirement(Bottom.Require, First.Require);
        public static IRequirement BottomSecond { get; } = new OneOfManyRequirement(Bottom.Require, Second.Require);
    }



    /// <summary>
    /// Same layout as LonelyStartSteelProperties but with Senior labels. Each requirement joins Top
    /// or Bottom with First or Second.
    /// </summary>
    public static class SeniorStartSteelProperties
    {
        public static IPresentProperty Top { get; } = new PresentProperty("SeniorTop");
        public static IPresentProperty Bottom { get; } = new PresentProperty("SeniorBottom");
        public static IPresentProperty First { get; } = new PresentProperty("SeniorFirstCenter");
        public static IPresentProperty Second { get; } = new PresentProperty("SeniorSecondCenter");
        public static IRequirement TopFirst { get; } = new OneOfManyRequirement(Top.Require, First.Require);
        public static IRequirement TopSecond { get; } = new OneOfManyRequirement(Top.Require, Second.Require);
        public static IRequirement BottomFirst { get; } = new OneOfManyRequirement(Bottom.Require, First.Require);
        public static IRequirement BottomSecond { get; } = new OneOfManyRequirement(Bottom.Require, Second.Require);
    }

    /// <summary>
    /// Same layout again with Junior labels and the same four Top/Bottom and First/Second pairings.
    /// </summary>
    public static class JuniorStartSteelProperties
    {
        public static IPresentProperty Top { get; } = new PresentProperty("JuniorTop");
        public static IPresentProperty Bottom { get; } = new PresentProperty("JuniorBottom");
        public static IPresentProperty First { get; } = new PresentProperty("JuniorFirstCenter");
        public static IPresentProperty Second { get; } = new PresentProperty("JuniorSecondCenter");
        public static IRequirement TopFirst { get; } = new OneOfManyRequirement(Top.Require, First.Require);
        public static IRequirement TopSecond { get; } = new OneOfManyRequirement(Top.Require, Second.Require);
        public static IRequirement BottomFirst { get; } = new OneOfManyRequirement(Bottom.Require, First.Require);
        public static IRequirement BottomSecond { get; } = new OneOfManyRequirement(Bottom.Require, Second.Require);
    }



    /// <summary>
    /// Unlike the start classes, end positions split first and second into top, center and bottom
    /// variants. Each requirement pairs Top with FirstTop or SecondTop, and Bottom with FirstBottom
    /// or SecondBottom. The center variants, including CenterTop and CenterBottom, are declared but
    /// used in no requirement here.
    /// </summary>
    public static class LonelyEndSteelProperties
    {
        public static IPresentProperty Top { get; } = new PresentProperty("LonelyTop");
        public static IPresentProperty Bottom { get; } = new PresentProperty("LonelyBottom");
        public static IPresentProperty CenterTop { get; } = new PresentProperty("LonelyCenterTop");
        public static IPresentProperty CenterBottom { get; } = new PresentProperty("LonelyCenterBottom");
        public static IPresentProperty FirstTop { get; } = new PresentProperty("LonelyFirstTop");
        public static IPresentProperty FirstCenter { get; } = new PresentProperty("LonelyFirstCenter");
        public static IPresentProperty FirstBottom { get; } = new PresentProperty("LonelyFirstBottom");
        public static IPresentProperty SecondTop { get; } = new PresentProperty("LonelySecondTop");
        public static IPresentProperty SecondCenter { get; } = new PresentProperty("LonelySecondCenter");
        public static IPresentProperty SecondBottom { get; } = new PresentProperty("LonelySecondBottom");
        /// <summary>
        /// TopFirst is built from Top and FirstTop, so both must already be initialized above it.
        /// Moving this line above Top would read a null flag and fail type initialization.
        /// </summary>
        public static IRequirement TopFirst { get; } = new OneOfManyRequirement(Top.Require, FirstTop.Require);
        public static IRequirement TopSecond { get; } = new OneOfManyRequirement(Top.Require, SecondTop.Require);
        public static IRequirement BottomFirst { get; } = new OneOfManyRequirement(Bottom.Require, FirstBottom.Require);
        public static IRequirement BottomSecond { get; } = new OneOfManyRequirement(Bottom.Require, SecondBottom.Require);
    }



    /// <summary>
    /// Same layout as the Lonely end flags but without CenterTop and CenterBottom, and with Senior
    /// labels. FirstCenter and SecondCenter are used by no requirement in this class.
    /// </summary>
    public static class SeniorEndSteelProperties
    {
        public static IPresentProperty Top { get; } = new PresentProperty("SeniorTop");
        public static IPresentProperty Bottom { get; } = new PresentProperty("SeniorBottom");
        public static IPresentProperty FirstTop { get; } = new PresentProperty("SeniorFirstTop");
        public static IPresentProperty FirstCenter { get; } = new PresentProperty("SeniorFirstCenter");
        public static IPresentProperty FirstBottom { get; } = new PresentProperty("SeniorFirstBottom");
        public static IPresentProperty SecondTop { get; } = new PresentProperty("SeniorSecondTop");
        public static IPresentProperty SecondCenter { get; } = new PresentProperty("SeniorSecondCenter");
        public static IPresentProperty SecondBottom { get; } = new PresentProperty("SeniorSecondBottom");
        public static IRequirement TopFirst { get; } = new OneOfManyRequirement(Top.Require, FirstTop.Require);
        public static IRequirement TopSecond { get; } = new OneOfManyRequirement(Top.Require, SecondTop.Require);
        public static IRequirement BottomFirst { get; } = new OneOfManyRequirement(Bottom.Require, FirstBottom.Require);
        public static IRequirement BottomSecond { get; } = new OneOfManyRequirement(Bottom.Require, SecondBottom.Require);
    }

    /// <summary>
    /// Junior counterpart of SeniorEndSteelProperties: the same eight flags and the same four
    /// pairings, with Junior labels.
    /// </summary>
    public static class JuniorEndSteelProperties
    {
        public static IPresentProperty Top { get; } = new PresentProperty("JuniorTop");
        public static IPresentProperty Bottom { get; } = new PresentProperty("JuniorBottom");
        public static IPresentProperty FirstTop { get; } = new PresentProperty("JuniorFirstTop");
        public static IPresentProperty FirstCenter { get; } = new PresentProperty("JuniorFirstCenter");
        public static IPresentProperty FirstBottom { get; } = new PresentProperty("JuniorFirstBottom");
        public static IPresentProperty SecondTop { get; } = new PresentProperty("JuniorSecondTop");
        public static IPresentProperty SecondCenter { get; } = new PresentProperty("JuniorSecondCenter");
        public static IPresentProperty SecondBottom { get; } = new PresentProperty("JuniorSecondBottom");
        public static IRequirement TopFirst { get; } = new OneOfManyRequirement(Top.Require, FirstTop.Require);
        public static IRequirement TopSecond { get; } = new OneOfManyRequirement(Top.Require, SecondTop.Require);
        public static IRequirement BottomFirst { get; } = new OneOfManyRequirement(Bottom.Require, FirstBottom.Require);
        public static IRequirement BottomSecond { get; } = new OneOfManyRequirement(Bottom.Require, SecondBottom.Require);
    }
}

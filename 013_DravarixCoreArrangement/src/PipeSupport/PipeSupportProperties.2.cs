using System;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class PipeSupportProperties
    {
        /// <summary>
        /// Can be fixed, attached or sliding.
        /// It is used to distinguish between a sliding base ring (no further supports
        /// can be build on it in a <see cref="ConsistencyLevel.NoConflict"/>) and a
        /// fixed or attached base ring.
        /// </summary>
        public static IObjectProperty<RoutingType> RoutingType { get; } =
            new ObjectProperty<RoutingType>("Routing Type");

        /// <summary>
        /// <see cref="Dravarix.Core.Props.KnowledgeHelper.PARAM_DIAMETER"/>
        /// </summary>
        public static IRangeProperty Bore = new DistanceRangeProperty(nameof(Bore));

        /// <summary>
        /// <see cref="Dravarix.Core.Props.KnowledgeHelper.PARAM_AUSSENDM"/>
        /// </summary>
        public static IRangeProperty OutsideDiameter = new DistanceRangeProperty("Outside Diameter");

        /// <summary>
        /// Rotohrbefestigung requires a bigger distance on the UC Range between the
        /// back of the pipe and the end of the pipe support than other supports.
        /// So the default lower distance range might not fit this purpose, so we need
        /// a separate value.
        /// </summary>
        public static IRangeProperty PipeClearance = new DistanceRangeProperty("Pipe Clearance");

        /// <summary>
        /// Distance to the pipe centerline in direction of pipe.
        /// </summary>
        public static IRangeProperty Centerline = new DistanceRangeProperty("Centerline Distance");

        /// <summary>
        /// The direction in the base plane along which the support
        /// is flexible.
        /// </summary>
        public static IObjectProperty<IDirection> DirectionToBase =
            new ObjectProperty<IDirection>("Direction to Base");

        /// <summary>
        /// Is the pipe ± 5 degree hanging?
        /// </summary>
        public static IPresentProperty IsHanging = new PresentProperty(
            "Is Hanging (± 5 degree)");

        /// <summary>
        /// Is the pipe ± 20 degree standing?
        /// </summary>
        public static IPresentProperty IsStanding = new PresentProperty(
            "Is Standing (± 20 degree)");

        /// <summary>
        /// Indicates that the *complete* base ring is open. It is supplied by the
        /// base ring after it has been build inside the hierarchy.<br/>
        /// Setting this property to present means that all
        /// angles will alwys be possible.
        /// </summary>
        public static IPresentProperty BaseIsEmpty = new PresentProperty("Base is Empty");

        public static IProperty[] All = new IProperty[] {
            Bore, OutsideDiameter, PipeClearance, Centerline, DirectionToBase
        };
    }
}

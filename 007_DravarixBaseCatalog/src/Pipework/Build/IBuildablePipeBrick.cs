/*
 * Contracts for building pipework from data bricks. A build context bundles pre-selection data,
 * post-selection data and package data with a settable delegate that supplies the next atta
 * element. A buildable brick builds itself from such a context, while IPipeworkBuilder turns any
 * data brick plus context into one atta element. Pre-selection data extends the owning data with
 * routing type, pipe dimensions, positions, directions, clearances, excesses, inlay category and
 * settable states.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;
using Dravarix.Base.Geometry;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework.Inlay;
using System;

namespace Dravarix.Base.Catalog.Pipework.Build
{
    public interface IBuildablePipeBrick : IDataBrick, IIdentifiable
    {
        void Build(IPipeSupportBuildContext context);
    }

    /// <summary>
    /// Adds the config group a brick was built from to the buildable-brick contract.
    /// </summary>
    public interface IConfigGroupBrick : IBuildablePipeBrick
    {
        IConfigGroup ConfigGroup { get; }
    }

    public interface IPipePackageData
    {
        IPackage Package { get; }

        StateSet AllStates { get; }

        /// <summary>
        /// isHanging and isStanding are separate flags, so callers can pass both false or both
        /// true.
        /// </summary>
        double GetValidPipeClearance(
            double preferredPipeClearance,
            double halfOutsideDiameter,
            bool isHanging,
            bool isStanding);
    }

    public interface IPipePreSelectionData : IOwningData
    {
        RoutingType RoutingType { get; }

        double Bore { get; }

        double PipeOutsideDiameter { get; }

        double HalfPipeOutsideDiameter { get; }

        IPosition HeadPosition { get; }

        IPosition TailPosition { get; }
        
        IDirection TubingDirection { get; }

        IDirection DirectionToBase { get; }

        IDirection OrthogonalDirection { get; }

        double CenterDistance { get; }

        double PipeClearance { get; }
        
        double OwningWidth { get; }
        
        StateSet OwningStates { get; }
        
        double LeftExcess { get; }
        
        double RightExcess { get; }
        
        InlayCategory InlayCategory { get; }
        
        /// <summary>
        /// PreSelectionStates is the only settable member here, so callers can replace the state
        /// set after the context is built.
        /// </summary>
        StateSet PreSelectionStates { get; set; }
    }

    public interface IPipeSupportBuildContext
    {
        IPipePreSelectionData PreData { get; }

        IPipePostSelectionData PostData { get; }

        IPipePackageData PackageData { get; }
        
        /// <summary>
        /// A settable Func, so the supplier of the next atta can be swapped; each invocation yields
        /// one IAddinAttaElement.
        /// </summary>
        Func<IAddinAttaElement> GetNextAtta { get; set; }
    }

    public interface IPipeworkBuilder
    {
        IAddinAttaElement Build(IDataBrick pipeBrick, IPipeSupportBuildContext context);
    }

    /// <summary>
    /// Adds a BrickType to a buildable brick.
    /// </summary>
    public interface IPositionedPipeworkBrick : IBuildablePipeBrick
    {
        BrickType BrickType { get; }
    }
}

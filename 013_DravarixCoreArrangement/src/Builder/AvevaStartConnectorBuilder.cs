/*
 * Turns a start-connector steel brick into a fitting whose design parameters are named values
 * rather than a positional array. BuildFitting creates the base fitting and picks its positioning
 * line through the pre-data's attached poslines. It then sets the design parameters from the
 * dictionary built by GetDesignParameters. That dictionary is filled from post-selection states,
 * most of them read for the brick's positioning, with 0 for any state that is missing.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using StartConnectorProperties = Dravarix.Base.Catalog.Steelwork.StartConnectorProperties;

namespace Dravarix.Core.Arrangement.Builder
{
    #region Setup

    internal class AvevaStartConnectorBuilder : AbstractSteelworkBuilder
    {
        public override IAddinFittingElement Build(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick)
        {
            return BuildFitting(context, steelBrick);
        }

        #region Fitting

        private IFittingLike BuildFitting(ISteelBrickBuildContext context, IBuildableSteelBrick startBrick)
        {
            var fitting = new BaseFittingBuilder().Build(context, startBrick) as IFittingLike;
            fitting.PositioningLine = fitting.OwningSection.PLines[context.PreData.AttachedPoslines[startBrick.Positioning]];

            fitting.DesignParameter.ReplaceWith(GetDesignParameters(context, startBrick));
            return fitting;
        }

        private IDictionary<string, double> GetDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick startBrick)
        {
            var dParameters = new Dictionary<string, double>();

            var plateThickness = context.PostData.States.GetStateOf(GapProperties.PlateThickness, 0);

            var positioning = ((IPositionedSteelBrick)startBrick).Positioning;
            // These distance and span states are read for this brick's positioning, unlike the
            // width, depth and flange states below.
            var distanceToFirst = context.PostData.States.GetStateOf(StartConnectorProperties.DistanceToFirstProxy, positioning, 0);
            var distanceToSecond = context.PostData.States.GetStateOf(StartConnectorProperties.DistanceToSecondProxy, positioning, 0);
            var distanceToThird = context.PostData.States.GetStateOf(StartConnectorProperties.DistanceToThirdProxy, positioning, 0);
            var explicitSpan = context.PostData.States.GetStateOf(StartConnectorProperties.ExplicitSpanProxy, positioning, 0) + context.PostData.States.GetStateOf(StartConnectorProperties.AdditionalSpanProxy, positioning, 0);
            var adapterPlateThickness = context.PostData.States.GetStateOf(AttachedProperties.PlateThicknessProxy, positioning, 0);
            // For regular connections the gap plate thickness is added to the first distance, so a
            // distance of 40 with a 10 plate gives LENA 50.
            if (context.PostData.States.Contains(SteelConnectionProperties.Regular))
            {
                distanceToFirst += plateThickness;
            }

            var widthMovement = context.PostData.States.GetStateOf(StartConnectorProperties.WidthMovementProxy, positioning, 0);
            // OFFX is the X component of a point offset from the origin by the width movement
            // along the default orientation's X axis.
            var widthExtra = Position.Origin.Offset(OrientationFactory.DefaultOrientation.X, widthMovement).X;

            // At-side bricks take AWID from the attached width and ADEP from the attached depth;
            // all other bricks swap the two.
            dParameters["AWID"] = context.PostData.States.GetStateOf(startBrick.IsAtSide() ? AttachedProperties.Width : AttachedProperties.Depth, 0);
            dParameters["ADEP"] = context.PostData.States.GetStateOf(startBrick.IsAtSide() ? AttachedProperties.Depth : AttachedProperties.Width, 0);

            dParameters["AFLG"] = context.PostData.States.GetStateOf(StartConnectorProperties.DepthOrFlange, 0);
            dParameters["PLTK"] = adapterPlateThickness;
            dParameters["LENA"] = distanceToFirst;
            dParameters["LENB"] = distanceToSecond;
            dParameters["LENC"] = distanceToThird;
            dParameters["SPAN"] = explicitSpan;
            dParameters["OFFX"] = widthExtra;

            return dParameters;
        }

        #endregion
    }

    #endregion
}

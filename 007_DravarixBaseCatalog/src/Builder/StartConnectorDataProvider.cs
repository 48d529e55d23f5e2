/*
 * Builds fitting data for a start-connector brick: a base prototype is tied to the posline at the
 * brick's positioning and filled with design parameters read from post states. Distances, span,
 * plate thickness and width movement are looked up for that positioning. The attached profile's
 * width and depth swap roles for bricks placed at a side.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Builder
{
    internal class StartConnectorDataProvider : AbstractSteelworkDataProvider
    {
        public static StartConnectorDataProvider Instance { get; } = new StartConnectorDataProvider();

        private StartConnectorDataProvider() { }

        #region BuiltFitting

        public override IAddinFittingData GetData(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick)
        {
            return GetFittingData(context, steelBrick);
        }

        private IAddinFittingData GetFittingData(ISteelBrickBuildContext context, IBuildableSteelBrick startBrick)
        {
            IAddinFittingData prototype = new BaseFittingDataProvider().GetData(context, startBrick);
            prototype.PLineIdentifier = context.PreData.AttachedPoslines[startBrick.Positioning];
            prototype.DesignParameter = GetDesignParameters(context, startBrick);

            return prototype;
        }

        private IDictionary<string, double> GetDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick startBrick)
        {
            var design = new Dictionary<string, double>();
            // Gap plate thickness is read once, without a positioning, and is used only for
            // Regular connections.
            double plateThickness = context.PostData.States.GetStateOf(GapProperties.PlateThickness);

            var positioning = startBrick.Positioning;

            double offsetA = context.PostData.States.GetStateOf(StartConnectorProperties.DistanceToFirstProxy, positioning);
            double offsetB = context.PostData.States.GetStateOf(StartConnectorProperties.DistanceToSecondProxy, positioning);
            double offsetC = context.PostData.States.GetStateOf(StartConnectorProperties.DistanceToThirdProxy, positioning);
            // The span is the explicit span plus the additional span at this positioning.
            double coprSpan = context.PostData.States.GetStateOf(StartConnectorProperties.ExplicitSpanProxy, positioning)
                              + context.PostData.States.GetStateOf(StartConnectorProperties.AdditionalSpanProxy, positioning);
            double pltk = context.PostData.States.GetStateOf(AttachedProperties.PlateThicknessProxy, positioning);

            // Regular connections push the first distance out by the gap plate: LENA 40 with a
            // plate of 10 becomes 50.
            if (context.PostData.States.Contains(SteelConnectionProperties.Regular))
            {
                offsetA += plateThickness;
            }
            double offs = context.PostData.States.GetStateOf(StartConnectorProperties.WidthMovementProxy, positioning);
            var orientation = OrientationFactory.DefaultOrientation;
            // The width movement is passed through the default orientation's X axis, and only the
            // X component of the result is kept.
            offs = Position.Origin.Offset(orientation.X, offs).X;

            // Side bricks report width as AWID and depth as ADEP; all other bricks swap the two.
            design["AWID"] = context.PostData.States.GetStateOf(startBrick.IsAtSide() ? AttachedProperties.Width : AttachedProperties.Depth);
            design["ADEP"] = context.PostData.States.GetStateOf(startBrick.IsAtSide() ? AttachedProperties.Depth : AttachedProperties.Width);
            design["AFLG"] = context.PostData.States.GetStateOf(StartConnectorProperties.DepthOrFlange);
            design["PLTK"] = pltk;
            design["LENA"] = offsetA;
            design["LENB"] = offsetB;
            design["LENC"] = offsetC;
            design["SPAN"] = coprSpan;
            design["OFFX"] = offs;

            return design;
        }

        #endregion BuiltFitting
    }
}

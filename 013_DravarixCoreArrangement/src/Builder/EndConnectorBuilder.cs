/*
 * Builds end connector fittings. It starts from the base fitting, picks the positioning line from
 * the owning section through the brick's positioning, and then replaces the design parameters with
 * an array the subclass computes. The main variant reads bracing, rotation, feed and movement
 * states. It chains rotations and offsets from a default orientation to get an anchor point and
 * two axis points, and appends the angles and the thread states. The side variant runs the same
 * chain with fixed angles for side-mounted connectors.
 */
using System;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using static Dravarix.Base.Catalog.Steelwork.EndConnectorProperties;
using static System.Math;
using static Dravarix.Base.Catalog.Steelwork.Positioning;

namespace Dravarix.Core.Arrangement.Builder {
    public abstract class EndConnectorBuilder : AbstractBuilder {
        #region Public Properties

        public int Count { get; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The order is fixed: position and orientation come from the base build, then the
        /// positioning line, then the design parameters.
        /// </summary>
        public IFittingLike Build(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick) {
            var fitting = new BaseFittingBuilder().Build(context, endBrick);
            // AttachedPoslines maps the brick's positioning to the key for the owning section's
            // positioning lines.
            fitting.PositioningLine = fitting.OwningSection.PLines[context.PreData.AttachedPoslines[endBrick.Positioning]];
            fitting.DesignParameter.ReplaceWith(GetDesignParameters(context, endBrick));
            return fitting;
        }

        #endregion Public Methods

        #region Protected Constructors

        protected EndConnectorBuilder(int count) {
            Count = count;
        }

        #endregion Protected Constructors

        #region Protected Methods

        /// <summary>
        /// Subclasses return the complete array that replaces the fitting's current design
        /// parameters.
        /// </summary>
        protected abstract double[] GetDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick);

        #endregion Protected Methods
    }

    public class EndConnectorMainBuilder : EndConnectorBuilder {
        #region Public Constructors

        public EndConnectorMainBuilder(int count) : base(count) { }

        #endregion Public Constructors

        #region Protected Methods

        protected override double[] GetDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick) {
            var preRotation = context.PostData.States.GetStateOf(PreBracingRotation);
            var preFeed = context.PostData.States.GetStateOf(BracingProperties.PreBracingFeed);
            // The stored angle is turned into its complement: a state of 30 gives 60.
            var bracingAngle = 90 - context.PostData.States.GetStateOf(BracingAngle);
            // On backward sides, the reversed positionings shift the angle by -90, modulo 180: 60
            // becomes -30. The C# % operator keeps the sign of the left operand. The listed
            // positionings pass through unchanged, and any other value throws.
            if (context.PreData.Side.IsPartlyIn(ConnectionSide.AnyBackward)) {
                switch (endBrick.Positioning) {
                case LeftReversed: case RightReversed:
                case TestLevelReversed: case TestRightReversed:
                    bracingAngle = (bracingAngle - 90) % 180;
                    break;
                case Level: case Reversed: case Left: case Right: case TestLevel: case TestRight:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
                }
            }
            var postLateralFeed = context.PackageData.PostBracingFeed;
            var postRotation = context.PostData.States.GetStateOf(EndRotation);
            // The adapter length movement range is used when it is present; otherwise the plain
            // length movement is used.
            var hopFeed = context.PostData.States.GetRangeStateOrNull(AdapterLengthMovement)?.Value
                ?? context.PostData.States.GetStateOf(LengthMovement);
            var vopFeed = context.PostData.States.GetStateOf(WidthMovement);
            var depthOrFlange = context.PostData.States.GetStateOf(LengthProxy) + context.PostData.States.GetStateOf(AdditionalLength);
            var flangeWidth = context.PostData.States.GetStateOf(WidthProxy) + context.PostData.States.GetStateOf(AdditionalWidth);

            // Each offset uses the orientation as it has been rotated so far, so reordering these
            // steps moves the anchor. Rotate about Y by the pre-rotation, feed back along Y, tilt
            // about X by the bracing angle, feed laterally, rotate about Y again, then move along
            // Z and X.
            var anchor = Position.Origin;
            var orientation = OrientationFactory.DefaultOrientation;
            orientation = orientation.Rotate(orientation.Y, preRotation);
            anchor = anchor.Offset(orientation.Y, -preFeed);
            orientation = orientation.Rotate(orientation.X, -bracingAngle);
            anchor = anchor.Offset(orientation.Y, -postLateralFeed);
            orientation = orientation.Rotate(orientation.Y, postRotation);
            anchor = anchor.Offset(orientation.Z, hopFeed);
            anchor = anchor.Offset(orientation.X, vopFeed);
            // Both points are measured from the origin, not from the anchor. They sit half the
            // depth along the final Z axis and half the flange width along the final X axis.
            var dp2 = Position.Origin.Offset(orientation.Z, 0.5 * depthOrFlange);
            var up2 = Position.Origin.Offset(orientation.X, 0.5 * flangeWidth);

            var xType = preRotation;
            var yType = bracingAngle;
            var zType = preRotation + postRotation;
            // Degrees are converted to radians for Sin and Cos. With postRotation 90 and
            // bracingAngle 60, xOffset is 60 and zOffset is nearly 0, which is not exactly zero in
            // floating point.
            var xOffset = Sin(postRotation * PI / 180) * bracingAngle;
            var yType1 = preRotation + postRotation;
            var zOffset = Cos(postRotation * PI / 180) * bracingAngle;
            // 20 values: two proxy states, the anchor, dp2 and up2 coordinates, six angle values,
            // and three thread states.
            return new[] { context.PostData.States.GetStateOf(PlateThicknessProxy),
                context.PostData.States.GetStateOf(DepthOrFlangeProxy),
                anchor.X, anchor.Y, anchor.Z, dp2.X, dp2.Y, dp2.Z, up2.X, up2.Y, up2.Z,
                xType, yType, zType, xOffset, yType1, zOffset,
                context.PostData.States.GetStateOf(ThreadBore), context.PostData.States.GetStateOf(ThreadLength), context.PostData.States.GetStateOf(ThreadExtra)};
        }

        #endregion Protected Methods
    }

    public class EndConnectorSideBuilder : EndConnectorBuilder {
        #region Public Constructors

        public EndConnectorSideBuilder(int count) : base(count) { }

        #endregion Public Constructors

        #region Protected Methods

        protected override double[] GetDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick) {
            // Front gives +1 for both movement and offset. End gives -1 for movement and 0 for
            // offset. Any other sub-positioning gives -1 for both. Only Right gives a width sign
            // of +1.
            var lengthSignMov = endBrick.SubPositioning == SubPositioning.Front ? 1.0 : -1.0;
            var lengthSignOff = endBrick.SubPositioning == SubPositioning.Front ? 1.0 : (endBrick.SubPositioning == SubPositioning.End ? 0.0 : -1.0);
            var widthSign = endBrick.Positioning == Positioning.Right ? 1.0 : -1.0;

            var tType = 0.0;
            var wop = context.PostData.States.GetStateOf(SideWidthMovement);
            var xType = -90.0;
            var yType = 0.0;
            var zType = 90.0;
            var wopProx = 0.0;
            // Example: Front and Right with depth 200 and length movement 10 gives 100 + 10 = 110.
            // End and Left with the same values gives 0 + 10 = 10.
            var xOffset = lengthSignOff * widthSign * 0.5 * context.PostData.States.GetStateOf(AttachedProperties.Depth) + lengthSignMov * widthSign * context.PostData.States.GetStateOf(LengthMovement);
            var flangeWidth = context.PostData.States.GetStateOf(WidthProxy) + context.PostData.States.GetStateOf(AdditionalWidth);
            var depthOrFlange = context.PostData.States.GetStateOf(LengthProxy) + context.PostData.States.GetStateOf(AdditionalLength);
            var ep2pos = Position.Origin;
            // Same chain as the main builder, but with constant angles: no first rotation, a +90
            // tilt about X, and a 90 turn about Y.
            var orienatation = OrientationFactory.DefaultOrientation;
            // Modus, wie der Winkel zwischen X- und Z-Achse nachträglich eingestellt wird
            orienatation = orienatation.Rotate(orienatation.Y, tType);
            ep2pos = ep2pos.Offset(orienatation.Y, -wop);
            orienatation = orienatation.Rotate(orienatation.X, -xType);
            ep2pos = ep2pos.Offset(orienatation.Y, -yType);
            orienatation = orienatation.Rotate(orienatation.Y, zType);
            ep2pos = ep2pos.Offset(orienatation.X, xOffset);
            ep2pos = ep2pos.Offset(orienatation.Z, wopProx);
            // Unlike the main builder, the point along Z uses the flange width, and the point
            // along X uses the depth.
            var dp2 = Position.Origin.Offset(orienatation.Z, 0.5 * flangeWidth);
            var up2 = Position.Origin.Offset(orienatation.X, 0.5 * depthOrFlange);

            var xType1 = tType;
            var yType1 = xType;
            var zType1 = tType + zType;
            // With zType 90 and xType -90, xOffset1 is -90 and zOffset is nearly 0.
            var xOffset1 = Sin(zType * PI / 180) * xType;
            var yType2 = tType + zType;
            var zOffset = Cos(zType * PI / 180) * xType;
            var plateThickness = context.PostData.States.GetStateOf(GapProperties.PlateThickness);
            var refLineLength = context.PostData.States.GetStateOf(OwningProperties.Width);
            // Paired connectors lengthen the reference line by one plate thickness: a width of 300
            // with a 12 plate gives 312.
            if (context.PostData.States.Contains(CentralConnectorProperties.IsPair)) {
                refLineLength += plateThickness;
            }
            // 18 values, ending with the thread bore only, not the three thread states of the main
            // builder.
            return new[] { plateThickness, refLineLength, ep2pos.X, ep2pos.Y, ep2pos.Z, dp2.X, dp2.Y, dp2.Z, up2.X, up2.Y, up2.Z,
                xType1, yType1, zType1, xOffset1, yType2, zOffset, context.PostData.States.GetStateOf(ThreadBore) };
        }

        #endregion Protected Methods
    }
}

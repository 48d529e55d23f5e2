/*
 * Turns an end-connector steel brick into a fitting and fills the fitting's design parameters with
 * an array of numbers computed from state values in the build context. Build passes straight to
 * BuildFitting, which creates the base fitting and attaches its positioning line. It then may look
 * up a catalog nut and write its thread sizes into the post-selection states, and only after that
 * asks GetDesignParameters for the array, so those thread states exist when the array is read.
 * GetDesignParameters picks one of three geometry variants: side, cross or main. Each variant
 * walks a point and an orientation frame from the origin through rotations and offsets and returns
 * twenty values in a fixed slot order.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using System;
using System.Linq;
using EndConnectorProperties = Dravarix.Base.Catalog.Steelwork.EndConnectorProperties;

namespace Dravarix.Core.Arrangement.Builder
{
    #region Setup

    /// <summary>
    /// Holds no fields, so every input comes from the build context and the brick passed to Build.
    /// </summary>
    internal class AvevaEndConnectorBuilder : AbstractSteelworkBuilder
    {
        /// <summary>
        /// Entry point called through the base builder; the whole result is the fitting produced by
        /// BuildFitting.
        /// </summary>
        public override IAddinFittingElement Build(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick)
        {
            return BuildFitting(context, steelBrick);
        }

        #region Fitting

        private IFittingLike BuildFitting(ISteelBrickBuildContext context, IBuildableSteelBrick brick)
        {
            var fitting = new BaseFittingBuilder().Build(context, brick) as IFittingLike;
            // The brick's Positioning is mapped through the pre-data's attached poslines to a key,
            // and that key selects the positioning line among the owning section's PLines.
            fitting.PositioningLine = fitting.OwningSection.PLines[context.PreData.AttachedPoslines[brick.Positioning]];

            // Small-part handling applies only to EndConnectorBrick instances whose category
            // yields a setting; any other brick goes straight to the design parameters.
            if (brick is EndConnectorBrick endBrick && GetSmallPartSetting(endBrick, context.PostData) is { } setting)
            {
                // The setting's id is resolved to a blueprint, and the blueprint's catalog id to
                // base catalog data; the result is used only if it is small-part data.
                var nut = BaseData.ViaIdentifier.GetOrNull(CatalogConfiguration.GetBlueprint(setting.DravarixId).CatalogId) as ISmallPartData;
                if (nut != null)
                {
                    // The nut's bore, lower length and upper length become the ThreadBore,
                    // ThreadLength and ThreadExtra states. They must be added before
                    // GetDesignParameters runs, because every variant reads them into its last
                    // three slots and falls back to 0 when they are absent.
                    context.PostData.States.Add(
                        EndConnectorProperties.ThreadBore.GetState(nut.Bore),
                        EndConnectorProperties.ThreadLength.GetState(nut.LowerLength),
                        EndConnectorProperties.ThreadExtra.GetState(nut.UpperLength));
                }

                // Writes the nut, combined with the brick's piece count, into the items UDA added
                // to the fitting.
                ConstructionUdas.Set<ICatSpec>(ConstructionUdas.AddItemsUda(fitting), nut.Times(endBrick.Pieces).ToArray());
            }

            // Sets the computed array on the fitting as the last step, after the thread states
            // above have been added.
            fitting.DesignParameter.ReplaceWith(GetDesignParameters(context, brick));
            return fitting;
        }

        /// <summary>
        /// Returns the post data's end small part if the brick's category lists it among its
        /// configured parts, otherwise the category's first configured part. The result is null
        /// when the brick has no category or the category configures no parts.
        /// </summary>
        private SmallPartSetting GetSmallPartSetting(EndConnectorBrick endBrick, ISteelPostSelectionData postData)
        {
            if (endBrick.Category is null)
            {
                return null;
            }

            return endBrick.Category.ConfiguredSmallParts.Contains(postData.EndSmallPart)
                       ? postData.EndSmallPart
                       : endBrick.Category.ConfiguredSmallParts.FirstOrDefault();
        }

        #region Design Parameters

        /// <summary>
        /// BuildAtSide is checked first, so it wins when both it and BuildForCross are set; with
        /// neither flag the main variant is used.
        /// </summary>
        private double[] GetDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            if (context.PostData.States.Contains(EndConnectorProperties.BuildAtSide))
            {
                return GetSideDesignParameters(context, endBrick);
            }

            return context.PostData.States.Contains(EndConnectorProperties.BuildForCross)
                       ? GetCrossDesignParameters(context, endBrick)
                       : GetMainDesignParameters(context, endBrick);
        }

        /// <summary>
        /// Main variant: the pre and post rotations turn about the frame's Y axis and the bracing
        /// tilt about X. Every state that is not present counts as 0.
        /// </summary>
        private double[] GetMainDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            var bracingPreRotation = context.PostData.States.GetStateOf(EndConnectorProperties.PreBracingRotation, 0);
            var bracingPreFeed = context.PostData.States.GetStateOf(BracingProperties.PreBracingFeed, 0);
            var verticalHingeDistance = context.PostData.States.GetStateOf(BracingProperties.VerticalHingeDistance, 0);
            // The stored bracing angle is turned into its complement, so a BracingAngle of 30
            // gives 60 and a missing one gives 90.
            var bracingAngle = 90 - context.PostData.States.GetStateOf(EndConnectorProperties.BracingAngle, 0);
            // Positioning matters only on left or right connection sides, where SouthOf, Top,
            // Front and Left flip the sign of the angle (60 becomes -60). On other sides the
            // positioning is not examined, so an unlisted value throws only on left or right
            // sides.
            if (context.PreData.Side.IsPartlyIn(ConnectionSide.LeftTop | ConnectionSide.LeftMiddle | ConnectionSide.LeftBottom | ConnectionSide.RightTop | ConnectionSide.RightMiddle | ConnectionSide.RightBottom))
            {
                switch (((IPositionedSteelBrick)endBrick).Positioning)
                {
                    case Positioning.North:
                    case Positioning.East:
                    case Positioning.South:
                    case Positioning.West:
                    case Positioning.NorthOf:
                    case Positioning.Bottom:
                    case Positioning.Back:
                    case Positioning.Right:
                        break;
                    case Positioning.SouthOf:
                    case Positioning.Top:
                    case Positioning.Front:
                    case Positioning.Left:
                        bracingAngle = -bracingAngle;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            var packagePostBracingFeed = context.PackageData.PostBracingFeed;
            var bracingPostRotation = context.PostData.States.GetStateOf(EndConnectorProperties.EndRotation, 0);
            // A range state for AdapterLengthMovement, when present, takes precedence over the
            // plain LengthMovement state.
            var lengthMovement = context.PostData.States.GetRangeStateOrNull(EndConnectorProperties.AdapterLengthMovement)?.Value
                                 ?? context.PostData.States.GetStateOf(EndConnectorProperties.LengthMovement, 0);
            var widthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.WidthMovement, 0);
            var depthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.DepthMovement, 0);
            // Each proxy size is the base proxy plus its additional amount; only half of each is
            // used further down.
            var lengthProxy = context.PostData.States.GetStateOf(EndConnectorProperties.LengthProxy, 0) + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalLength, 0);
            var widthProxy = context.PostData.States.GetStateOf(EndConnectorProperties.WidthProxy, 0) + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalWidth, 0);
            // This correction comes from the brick's own provided states rather than the post data
            // and is added to the length movement. For example, a movement of 40 and a correction
            // of -5 give 35.
            var overlapMovement = endBrick.ProvidedStates.GetStateOf(EndConnectorProperties.LengthMovementCorrection, 0);
            var adjustedLengthMovement = lengthMovement + overlapMovement;

            // The start point is built step by step, and each Offset uses the axes of the frame as
            // rotated so far. Reordering any rotation or offset therefore changes where the point
            // ends up.
            var startPoint = Position.Origin;
            var startSystem = OrientationFactory.DefaultOrientation;
            startSystem = startSystem.Rotate(startSystem.Y, bracingPreRotation);
            startPoint = startPoint.Offset(startSystem.Y, -bracingPreFeed);
            startPoint = startPoint.Offset(startSystem.Z, -verticalHingeDistance);

            // Tilts the frame about its current X axis by the negated, possibly sign-flipped,
            // bracing angle before the package feed and the movements are applied.
            startSystem = startSystem.Rotate(startSystem.X, -bracingAngle);
            startPoint = startPoint.Offset(startSystem.Y, -packagePostBracingFeed);
            startSystem = startSystem.Rotate(startSystem.Y, bracingPostRotation);
            startPoint = startPoint.Offset(startSystem.Y, depthMovement);
            startPoint = startPoint.Offset(startSystem.Z, adjustedLengthMovement);
            startPoint = startPoint.Offset(startSystem.X, widthMovement);

            // These are half-proxy vectors from the origin along the final frame's Z (length) and
            // X (width) axes, so they are directions scaled by half the size, not points relative
            // to the start point. For example, a length proxy of 100 gives a vector of length 50
            // along Z.
            var lengthProxyOffset = Position.Origin.Offset(startSystem.Z, 0.5 * lengthProxy);
            var widthProxyOffset = Position.Origin.Offset(startSystem.X, 0.5 * widthProxy);

            // From here on the values are angles, and the bracing angle itself fills the bracing
            // pre-feed slot.
            var connectorBracingPreRotation = bracingPreRotation;
            var connectorBracingPreFeed = bracingAngle;
            var connectorBracingPostRotation = bracingPreRotation + bracingPostRotation;
            // The post rotation is in degrees and is converted to radians, then the bracing angle
            // is split between two feed slots by sine and cosine. A post rotation of 90 puts the
            // whole angle into connectorBracingPostFeed and leaves connectorPostFeed within
            // rounding of zero; a post rotation of 0 does the opposite.
            var connectorBracingPostFeed = Math.Sin(bracingPostRotation * Math.PI / 180) * bracingAngle;
            var connectorPostRotation = bracingPreRotation + bracingPostRotation;
            var connectorPostFeed = Math.Cos(bracingPostRotation * Math.PI / 180) * bracingAngle;

            // Only this variant adds the brick's plate-thickness correction; the cross and side
            // variants use the post-data value alone.
            var plateThicknessProxy = context.PostData.States.GetStateOf(EndConnectorProperties.PlateThicknessProxy, 0) + endBrick.ProvidedStates.GetStateOf(EndConnectorProperties.PlateThicknessCorrection, 0);

            // Twenty values in a fixed slot order. Slots 0 to 10 (thicknesses, start point, proxy
            // vectors) and 17 to 19 (thread bore, length, extra) mean the same in all three
            // variants. The six angle slots between them differ per variant; here they are bracing
            // pre rotation and feed, bracing post rotation and feed, and post rotation and feed.
            return new[]
                   {
                       plateThicknessProxy,
                       context.PostData.States.GetStateOf(EndConnectorProperties.DepthOrFlangeProxy, 0),
                       startPoint.X,
                       startPoint.Y,
                       startPoint.Z,
                       lengthProxyOffset.X,
                       lengthProxyOffset.Y,
                       lengthProxyOffset.Z,
                       widthProxyOffset.X,
                       widthProxyOffset.Y,
                       widthProxyOffset.Z,
                       connectorBracingPreRotation,
                       connectorBracingPreFeed,
                       connectorBracingPostRotation,
                       connectorBracingPostFeed,
                       connectorPostRotation,
                       connectorPostFeed,
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadBore, 0),
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadLength, 0),
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadExtra, 0)
                   };
        }

        /// <summary>
        /// Cross variant: uses the stored bracing angle directly rather than its complement and
        /// turns the pre and post rotations about X instead of Y. It measures depth along X, length
        /// along Y and width along Z, and applies neither of the brick's own corrections.
        /// </summary>
        private double[] GetCrossDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            var bracingPreRotation = context.PostData.States.GetStateOf(EndConnectorProperties.PreBracingRotation, 0);
            var bracingPreFeed = context.PostData.States.GetStateOf(BracingProperties.PreBracingFeed, 0);
            var bracingAngle = context.PostData.States.GetStateOf(EndConnectorProperties.BracingAngle, 0);
            // Starts as the attached depth. The switch below halves it with a sign, so a depth of
            // 200 gives 100 or -100, or leaves the full depth for the North, East, South and West
            // positions.
            var crossHoleOffset = context.PostData.States.GetStateOf(AttachedProperties.Depth, 0);
            var getBuildAndConnectReversed = false;
            // Unlike the main variant, positioning is always checked here, so any value outside
            // the twelve listed throws.
            switch (((IPositionedSteelBrick)endBrick).Positioning)
            {
                case Positioning.NorthOf:
                case Positioning.Bottom:
                case Positioning.Back:
                case Positioning.Right:
                    crossHoleOffset *= 0.5;
                    break;
                case Positioning.SouthOf:
                case Positioning.Top:
                case Positioning.Front:
                case Positioning.Left:
                    crossHoleOffset *= -0.5;
                    getBuildAndConnectReversed = true;
                    break;
                case Positioning.North:
                case Positioning.East:
                case Positioning.South:
                case Positioning.West:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            var packagePostBracingFeed = context.PackageData.PostBracingFeed;
            var bracingPostRotation = context.PostData.States.GetStateOf(EndConnectorProperties.EndRotation, 0);
            var lengthMovement = context.PostData.States.GetRangeStateOrNull(EndConnectorProperties.AdapterLengthMovement)?.Value
                                 ?? context.PostData.States.GetStateOf(EndConnectorProperties.LengthMovement, 0);
            var widthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.WidthMovement, 0);
            var depthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.DepthMovement, 0);
            var lengthProxy = context.PostData.States.GetStateOf(EndConnectorProperties.LengthProxy, 0) + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalLength, 0);
            var widthProxy = context.PostData.States.GetStateOf(EndConnectorProperties.WidthProxy, 0) + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalWidth, 0);

            var startPoint = Position.Origin;
            var startSystem = OrientationFactory.DefaultOrientation;
            startSystem = startSystem.Rotate(startSystem.X, bracingPreRotation);
            // The cross-hole offset is added to the pre feed along X; a pre feed of 50 and an
            // offset of 100 shift the point by -150.
            startPoint = startPoint.Offset(startSystem.X, -bracingPreFeed - crossHoleOffset);
            startSystem = startSystem.Rotate(startSystem.Y, -bracingAngle);
            startPoint = startPoint.Offset(startSystem.X, -packagePostBracingFeed);
            startSystem = startSystem.Rotate(startSystem.X, bracingPostRotation);
            startPoint = startPoint.Offset(startSystem.X, depthMovement);
            startPoint = startPoint.Offset(startSystem.Y, lengthMovement);
            startPoint = startPoint.Offset(startSystem.Z, widthMovement);

            var lengthProxyOffset = Position.Origin.Offset(startSystem.Y, 0.5 * lengthProxy);
            var widthProxyOffset = Position.Origin.Offset(startSystem.Z, 0.5 * widthProxy);

            // The connector angles come from the bracing angle with fixed 90-degree terms. An
            // angle of 30 gives -60 for both bracing rotations, and the pre feed is always 90.
            var connectorBracingPreRotation = -90 + bracingAngle;
            var connectorBracingPreFeed = 90;
            var connectorBracingPostRotation = -90 + bracingAngle;
            var connectorPostRotation = bracingPreRotation + bracingPostRotation;
            var connectorPostFeed = bracingAngle;
            // The back feed is not affected by the reversal below.
            var connectorBackFeed = 90 + bracingPreRotation + bracingPostRotation;

            // Reversed positions (SouthOf, Top, Front, Left) mirror the three bracing-dependent
            // values. With an angle of 30, both rotations become 60 and the post feed becomes -30.
            if (getBuildAndConnectReversed)
            {
                connectorBracingPreRotation *= -1;
                connectorBracingPostRotation *= -1;
                connectorPostFeed *= -1;
            }

            var plateThicknessProxy = context.PostData.States.GetStateOf(EndConnectorProperties.PlateThicknessProxy, 0);
            // Same twenty-slot layout as the main variant, except that slots 13 to 16 hold bracing
            // post rotation, post rotation, post feed and back feed; there is no bracing post
            // feed.
            return new[]
                   {
                       plateThicknessProxy,
                       context.PostData.States.GetStateOf(EndConnectorProperties.DepthOrFlangeProxy, 0),
                       startPoint.X,
                       startPoint.Y,
                       startPoint.Z,
                       lengthProxyOffset.X,
                       lengthProxyOffset.Y,
                       lengthProxyOffset.Z,
                       widthProxyOffset.X,
                       widthProxyOffset.Y,
                       widthProxyOffset.Z,
                       connectorBracingPreRotation,
                       connectorBracingPreFeed,
                       connectorBracingPostRotation,
                       connectorPostRotation,
                       connectorPostFeed,
                       connectorBackFeed,
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadBore, 0),
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadLength, 0),
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadExtra, 0)
                   };
        }

        /// <summary>
        /// Side variant: the bracing angle state is ignored. The connection angle is fixed at plus
        /// or minus 90 and the post rotation at 90, and the frame is walked in the same order as in
        /// the main variant.
        /// </summary>
        private double[] GetSideDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            var bracingPreRotation = context.PostData.States.GetStateOf(EndConnectorProperties.PreBracingRotation, 0);
            var bracingPreFeed = context.PostData.States.GetStateOf(BracingProperties.PreBracingFeed, 0);
            // These defaults hold for every position except SouthOf and Front, which the switch
            // below changes.
            var connectionAngle = -90d;
            var packagePostFeed = context.PackageData.PostBracingFeed;
            var bracingPostRotation = 90d;

            var lengthMovement = context.PostData.States.GetRangeStateOrNull(EndConnectorProperties.AdapterLengthMovement)?.Value
                                 ?? context.PostData.States.GetStateOf(EndConnectorProperties.LengthMovement, 0);
            var widthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.WidthMovement, 0);
            var depthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.DepthMovement, 0);
            var lengthProxy = context.PostData.States.GetStateOf(EndConnectorProperties.LengthProxy, 0) + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalLength, 0);
            var widthProxy = context.PostData.States.GetStateOf(EndConnectorProperties.WidthProxy, 0) + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalWidth, 0);
            // Positioning can turn the frame and negate the length movement. For example, Front
            // adds 90 to the pre rotation, sets the connection angle to 90 and negates the
            // movement.
            switch (((IPositionedSteelBrick)endBrick).Positioning)
            {
                case Positioning.NorthOf:
                case Positioning.Back:
                    bracingPreRotation -= 90;
                    connectionAngle = -90;
                    break;
                case Positioning.SouthOf:
                case Positioning.Front:
                    bracingPreRotation += 90;
                    connectionAngle = 90;
                    lengthMovement *= -1;
                    break;
                case Positioning.Top:
                case Positioning.Left:
                    lengthMovement *= -1;
                    break;
                case Positioning.North:
                case Positioning.East:
                case Positioning.South:
                case Positioning.West:
                case Positioning.Bottom:
                case Positioning.Right:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Up to three negations can stack and cancel each other; Front positioning plus this
            // flag leaves the movement with its original sign.
            if (context.PostData.States.Contains(EndConnectorProperties.InvertSideConnectorLengthMovement))
            {
                lengthMovement *= -1;
            }

            // Right, bottom and front connection sides negate the movement once more unless
            // NoEndInverse is set.
            if (context.PreData.Side.IsPartlyIn(ConnectionSide.RightSide | ConnectionSide.BottomSide | ConnectionSide.FrontSide) && context.PostData.States.Contains(EndConnectorProperties.NoEndInverse) == false)
            {
                lengthMovement *= -1;
            }

            // Follows the main variant's step order, with the connection angle in place of the
            // bracing angle and no vertical hinge offset.
            var startPoint = Position.Origin;
            var system = OrientationFactory.DefaultOrientation;
            system = system.Rotate(system.Y, bracingPreRotation);
            startPoint = startPoint.Offset(system.Y, -bracingPreFeed);
            system = system.Rotate(system.X, -connectionAngle);
            startPoint = startPoint.Offset(system.Y, -packagePostFeed);
            system = system.Rotate(system.Y, bracingPostRotation);
            startPoint = startPoint.Offset(system.Y, depthMovement);
            startPoint = startPoint.Offset(system.Z, lengthMovement);
            startPoint = startPoint.Offset(system.X, widthMovement);

            var lengthProxyOffset = Position.Origin.Offset(system.Z, 0.5 * lengthProxy);
            var widthProxyOffset = Position.Origin.Offset(system.X, 0.5 * widthProxy);

            var connectorBracingPreRotation = bracingPreRotation;
            var connectorBracingPreFeed = connectionAngle;
            var connectorPostRotation = bracingPreRotation + bracingPostRotation;
            // Because the post rotation is fixed at 90, the post feed equals the connection angle
            // (plus or minus 90) and the back feed below is within rounding of zero.
            var connectorPostFeed = Math.Sin(bracingPostRotation * Math.PI / 180) * connectionAngle;

            var connectorBackRotation = bracingPreRotation + bracingPostRotation;
            var connectorBackFeed = Math.Cos(bracingPostRotation * Math.PI / 180) * connectionAngle;

            var plateThicknessProxy = context.PostData.States.GetStateOf(EndConnectorProperties.PlateThicknessProxy, 0);
            // Slots 13 to 16 here hold post rotation, post feed, back rotation and back feed.
            return new[]
                   {
                       plateThicknessProxy,
                       context.PostData.States.GetStateOf(EndConnectorProperties.DepthOrFlangeProxy, 0),
                       startPoint.X,
                       startPoint.Y,
                       startPoint.Z,
                       lengthProxyOffset.X,
                       lengthProxyOffset.Y,
                       lengthProxyOffset.Z,
                       widthProxyOffset.X,
                       widthProxyOffset.Y,
                       widthProxyOffset.Z,
                       connectorBracingPreRotation,
                       connectorBracingPreFeed,
                       connectorPostRotation,
                       connectorPostFeed,
                       connectorBackRotation,
                       connectorBackFeed,
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadBore, 0),
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadLength, 0),
                       context.PostData.States.GetStateOf(EndConnectorProperties.ThreadExtra, 0)
                   };
        }

        #endregion

        #endregion
    }

    #endregion
}

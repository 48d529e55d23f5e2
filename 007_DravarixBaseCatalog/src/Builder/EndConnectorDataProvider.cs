/*
 * Produces fitting data for an end-connector brick. A base prototype is created and tied to the
 * posline attached at the brick's positioning. For an EndConnectorBrick, a small part is also
 * resolved: its bore and thread lengths are pushed into the post states, and its blueprint is
 * repeated once per piece. Design parameters are then built by one of three layouts chosen from
 * post states (side, cross or main). Each layout chains rotations and offsets from the default
 * orientation into a mount offset, two half-size center points and six angles. The small-part step
 * has to run before the design step, because all three layouts read the thread states it adds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Builder
{
    internal class EndConnectorDataProvider : AbstractSteelworkDataProvider
    {
        /// <summary>
        /// Single shared instance; the private constructor keeps other code from creating more.
        /// </summary>
        public static EndConnectorDataProvider Instance { get; } = new EndConnectorDataProvider();

        private EndConnectorDataProvider() { }

        #region BuiltFitting

        public override IAddinFittingData GetData(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick)
        {
            return BuildFitting(context, steelBrick);
        }

        /// <summary>
        /// The fixed order matters: the small-part block writes thread states into context.PostData
        /// that GetDesignParameters reads back as SCNW, SCLN and SCXT.
        /// </summary>
        private IAddinFittingData BuildFitting(ISteelBrickBuildContext context, IBuildableSteelBrick brick)
        {
            var prototype = new BaseFittingDataProvider().GetData(context, brick);
            // Each brick is bound to the posline attached at its own positioning.
            prototype.PLineIdentifier = context.PreData.AttachedPoslines[brick.Positioning];
            if (brick is EndConnectorBrick endBrick)
            {
                // May return null, in which case no small part, thread states or additional
                // blueprints are set here.
                SmallPartSetting smallPartSetting = GetSmallPartSetting(endBrick, context.PostData);
                if (smallPartSetting != null)
                {
                    // The setting is resolved to a blueprint through the catalog configuration,
                    // then to base data by its catalog id; anything that is not an ISmallPartData
                    // gives null.
                    var smallPart = BaseData.ViaCatalogId
                        .GetOrNull(CatalogConfiguration.GetBlueprint(smallPartSetting.DravarixId).CatalogId) as ISmallPartData;
                    if (smallPart != null)
                    {
                        // Bore, lower length and upper length become the thread bore, thread
                        // length and thread extra states that every layout emits.
                        context.PostData.States.Add(
                            EndConnectorProperties.ThreadBore.GetState(smallPart.Bore),
                            EndConnectorProperties.ThreadLength.GetState(smallPart.LowerLength),
                            EndConnectorProperties.ThreadExtra.GetState(smallPart.UpperLength));
                    }
                    // This also runs when smallPart is null, because the extension accepts a null
                    // receiver and then yields no blueprints; with Pieces 4, the same blueprint is
                    // listed four times.
                    prototype.AdditionalBlueprints = smallPart.TimesToBlueprint(endBrick.Pieces);
                }
            }
            prototype.DesignParameter = GetDesignParameters(context, brick);
            return prototype;
        }

        /// <summary>
        /// Picks the small part in priority order: none without a category, then the post selection
        /// if the category lists it, then any selection when flexible small parts are off, then the
        /// category's first entry.
        /// </summary>
        private SmallPartSetting GetSmallPartSetting(EndConnectorBrick endBrick, ISteelPostSelectionData postData)
        {
            if (endBrick.Category == null)
                return null;

            if (endBrick.Category.ConfiguredSmallParts.Contains(postData.EndSmallPart))
                return postData.EndSmallPart;

            // With flexible small parts turned off, a non-null selection is used even when the
            // category does not list it.
            if (!CatalogFeatures.UseFlexibleSmallParts && postData.EndSmallPart != null)
                return postData.EndSmallPart;

            // Null when the category lists no parts, which makes the caller skip the small-part
            // block.
            return endBrick.Category.ConfiguredSmallParts.FirstOrDefault();
        }

        #endregion BuiltFitting

        #region DesignParameter

        private IDictionary<string, double> GetDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            // Side is checked before cross, so a post carrying both states gets the side layout.
            if (context.PostData.States.Contains(EndConnectorProperties.BuildAtSide))
                return GetSideDesignParameters(context, endBrick);
            if (context.PostData.States.Contains(EndConnectorProperties.BuildForCross))
                return GetCrossDesignParameters(context, endBrick);

            return GetMainDesignParameters(context, endBrick);
        }

        /// <summary>
        /// Main layout: the bracing angle is complemented, mirrored for lower positions on bracing
        /// connections, and combined with pre-bracing rotation and end inclination into offsets and
        /// angles.
        /// </summary>
        private IDictionary<string, double> GetMainDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            double preBracingRotationAngle = context.PostData.States.GetStateOf(EndConnectorProperties.PreBracingRotation);
            double preBracingFeed = context.PostData.States.GetStateOf(BracingProperties.PreBracingFeed);
            double verticalHingeDistance = context.PostData.States.GetStateOf(BracingProperties.VerticalHingeDistance);
            // The stored angle is turned into its complement, so a state of 30 gives 60.
            double bracingAngle = 90 - context.PostData.States.GetStateOf(EndConnectorProperties.BracingAngle);
            // Positioning is only checked for connections that lie partly on the bracing side, so
            // only those can hit the exception below.
            if (context.PreData.Side.IsPartlyIn(ConnectionSide.Bracing))
            {
                switch (endBrick.Positioning)
                {
                    case Positioning.CenterNA:
                    case Positioning.CenterNB:
                    case Positioning.CenterNC:
                    case Positioning.CenterND:
                    case Positioning.Top:
                    case Positioning.FirstSide:
                    case Positioning.CenterTop:
                    case Positioning.CenterFirstSide:
                        break;

                    case Positioning.Bottom:
                    case Positioning.SecondSide:
                    case Positioning.CenterBottom:
                    case Positioning.CenterSecondSide:
                        // Bottom and second-side positions mirror the angle, so 60 becomes -60.
                        bracingAngle *= -1;
                        break;

                    default:
                        // Any positioning value not listed aborts the build.
                        throw new ArgumentOutOfRangeException();
                }
            }

            double constructionPartInclination = context.PackageData.PostBracingFeed;
            double inclinationAngle = context.PostData.States.GetStateOf(EndConnectorProperties.EndRotation);
            // An adapter range state, when present, replaces the plain length movement.
            double lengthMovement = context.PostData.States.GetRangeStateOrNull(EndConnectorProperties.AdapterLengthMovement)?.Value
                ?? context.PostData.States.GetStateOf(EndConnectorProperties.LengthMovement);
            // The brick's own length correction is added only in this layout.
            lengthMovement += endBrick.ProvidedStates.GetStateOf(EndConnectorProperties.LengthMovementCorrection);
            double widthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.WidthMovement);
            double depthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.DepthMovement);

            // depth and width are full sizes; only half of each is used for the center points.
            double depth = context.PostData.States.GetStateOf(EndConnectorProperties.LengthProxy)
                           + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalLength);
            double width = context.PostData.States.GetStateOf(EndConnectorProperties.WidthProxy)
                           + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalWidth);
            // Starts from the origin and the default orientation; every later offset moves along
            // an axis of the orientation as rotated so far.
            var offset = Position.Origin;
            var orientation = OrientationFactory.DefaultOrientation;

            // Angles are in degrees, as the radian conversion in the sine and cosine terms below
            // shows.
            orientation = orientation.Rotate(orientation.Y, preBracingRotationAngle);
            offset = offset.Offset(orientation.Y, -preBracingFeed);
            offset = offset.Offset(orientation.Z, -verticalHingeDistance);
            orientation = orientation.Rotate(orientation.X, -bracingAngle);
            // Because the orientation has already been tilted by the bracing angle, this feed
            // moves along the tilted Y axis, not the original one.
            offset = offset.Offset(orientation.Y, -constructionPartInclination);
            orientation = orientation.Rotate(orientation.Y, inclinationAngle);
            offset = offset.Offset(orientation.Y, depthMovement);
            offset = offset.Offset(orientation.Z, lengthMovement);
            offset = offset.Offset(orientation.X, widthMovement);
            // Both centers start at the origin, not at the mount offset, and lie along the final Z
            // and X axes: LengthProxy 100 plus AdditionalLength 20 gives a point 60 along Z.
            var centerOfGravity = Position.Origin.Offset(orientation.Z, 0.5 * depth);
            var centerOfGravityD = Position.Origin.Offset(orientation.X, 0.5 * width);

            double angleA = preBracingRotationAngle;
            double angleB = bracingAngle;
            double angleC = preBracingRotationAngle + inclinationAngle;
            // YB and ZB split the bracing angle by inclination: with inclination 0, YB is 0 and ZB
            // equals the bracing angle; with 90, YB equals it and ZB is only nearly 0 from the
            // floating-point cosine.
            double angleD = Math.Sin(inclinationAngle * Math.PI / 180) * bracingAngle;
            double angleE = preBracingRotationAngle + inclinationAngle;
            double angleF = Math.Cos(inclinationAngle * Math.PI / 180) * bracingAngle;
            // Here the plate thickness includes the brick's correction, while the cross and side
            // layouts emit the proxy alone.
            double pltk = context.PostData.States.GetStateOf(EndConnectorProperties.PlateThicknessProxy)
                          + endBrick.ProvidedStates.GetStateOf(EndConnectorProperties.PlateThicknessCorrection);
            // All three layouts return the same twenty keys, with offsets under XC to ZC, centers
            // under XD to ZE, and angles under XA to ZB.
            return new Dictionary<string, double>()
            {
                { "PLTK", pltk },
                { "DEPT", context.PostData.States.GetStateOf(EndConnectorProperties.DepthOrFlangeProxy) },
                { "XC", offset.X },
                { "YC", offset.Y },
                { "ZC", offset.Z },
                { "XD", centerOfGravity.X },
                { "YD", centerOfGravity.Y },
                { "ZD", centerOfGravity.Z },
                { "XE", centerOfGravityD.X },
                { "YE", centerOfGravityD.Y },
                { "ZE", centerOfGravityD.Z },
                { "XA", angleA },
                { "XB", angleB },
                { "YA", angleC },
                { "YB", angleD },
                { "ZA", angleE },
                { "ZB", angleF },
                { "SCNW", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadBore) },
                { "SCLN", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadLength) },
                { "SCXT", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadExtra) }
            };
        }

        /// <summary>
        /// Cross layout: the bracing angle is used as stored, rotations run about X, then Y, then
        /// X, and half the attached depth shifts the mount toward or away from the positioning
        /// side.
        /// </summary>
        private IDictionary<string, double> GetCrossDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            double preBracingRotationAngle = context.PostData.States.GetStateOf(EndConnectorProperties.PreBracingRotation);
            double preBracingFeed = context.PostData.States.GetStateOf(BracingProperties.PreBracingFeed);
            double bracingAngle = context.PostData.States.GetStateOf(EndConnectorProperties.BracingAngle);
            // Full attached profile depth; the switch below halves and signs it, or keeps it,
            // depending on positioning.
            double heightDifference = context.PostData.States.GetStateOf(AttachedProperties.Depth);
            bool inverse = false;
            // Unlike the main layout, this switch runs for every connection, so an unlisted
            // positioning always throws.
            switch (endBrick.Positioning)
            {
                case Positioning.Top:
                case Positioning.FirstSide:
                case Positioning.CenterTop:
                case Positioning.CenterFirstSide:
                    // A depth of 200 gives +100 for top and first-side positions.
                    heightDifference = 0.5 * heightDifference;
                    break;

                case Positioning.Bottom:
                case Positioning.SecondSide:
                case Positioning.CenterBottom:
                case Positioning.CenterSecondSide:
                    // A depth of 200 gives -100 for lower positions, which also mirror three
                    // angles below.
                    heightDifference = -0.5 * heightDifference;
                    inverse = true;
                    break;

                // Center positions keep the full depth value as read.
                case Positioning.CenterNA:
                case Positioning.CenterNB:
                case Positioning.CenterNC:
                case Positioning.CenterND:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            double constructionPartInclination = context.PackageData.PostBracingFeed;

            double inclinationAngle = context.PostData.States.GetStateOf(EndConnectorProperties.EndRotation);

            // Same precedence as in the main layout, but no brick correction is added here.
            double lengthMovement = context.PostData.States.GetRangeStateOrNull(EndConnectorProperties.AdapterLengthMovement)?.Value
                                    ?? context.PostData.States.GetStateOf(EndConnectorProperties.LengthMovement);
            double widthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.WidthMovement);
            double depthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.DepthMovement);

            double depth = context.PostData.States.GetStateOf(EndConnectorProperties.LengthProxy)
                           + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalLength);
            double width = context.PostData.States.GetStateOf(EndConnectorProperties.WidthProxy)
                           + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalWidth);
            var mount = Position.Origin;
            var orientation = OrientationFactory.DefaultOrientation;
            orientation = orientation.Rotate(orientation.X, preBracingRotationAngle);
            // Feed and height difference share one X offset: feed 10 with a Top depth of 200 moves
            // the mount -110 along X.
            mount = mount.Offset(orientation.X, -preBracingFeed - heightDifference);
            orientation = orientation.Rotate(orientation.Y, -bracingAngle);
            mount = mount.Offset(orientation.X, -constructionPartInclination);
            orientation = orientation.Rotate(orientation.X, inclinationAngle);
            mount = mount.Offset(orientation.X, depthMovement);
            mount = mount.Offset(orientation.Y, lengthMovement);
            mount = mount.Offset(orientation.Z, widthMovement);
            // As in the main layout, the centers are measured from the origin along the final
            // orientation's axes.
            var centerOfGravity = Position.Origin.Offset(orientation.Y, 0.5 * depth);
            var centerOfGravityD = Position.Origin.Offset(orientation.Z, 0.5 * width);

            // With a bracing angle of 30, XA is -60, XB is 90, YA is -60 and ZA is 30; YB is the
            // pre-bracing rotation plus the inclination, and ZB is that sum plus 90.
            double angleA = -90 + bracingAngle;
            double angleB = 90;
            double angleC = -90 + bracingAngle;
            double angleD = preBracingRotationAngle + inclinationAngle;
            double angleE = bracingAngle;
            double angleF = 90 + preBracingRotationAngle + inclinationAngle;
            // Only XA, YA and ZA are negated, so the example becomes 60, 60 and -30, while XB, YB
            // and ZB keep their values.
            if (inverse)
            {
                angleA *= -1;
                angleC *= -1;
                angleE *= -1;
            }
            return new Dictionary<string, double>()
            {
                { "PLTK", context.PostData.States.GetStateOf(EndConnectorProperties.PlateThicknessProxy) },
                { "DEPT", context.PostData.States.GetStateOf(EndConnectorProperties.DepthOrFlangeProxy) },
                { "XC", mount.X },
                { "YC", mount.Y },
                { "ZC", mount.Z },
                { "XD", centerOfGravity.X },
                { "YD", centerOfGravity.Y },
                { "ZD", centerOfGravity.Z },
                { "XE", centerOfGravityD.X },
                { "YE", centerOfGravityD.Y },
                { "ZE", centerOfGravityD.Z },
                { "XA", angleA },
                { "XB", angleB },
                { "YA", angleC },
                { "YB", angleD },
                { "ZA", angleE },
                { "ZB", angleF },
                { "SCNW", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadBore) },
                { "SCLN", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadLength) },
                { "SCXT", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadExtra) }
            };
        }

        /// <summary>
        /// Side layout: the inclination is fixed at 90, and the second rotation uses
        /// angleMultiplier instead of a bracing angle; positioning sets the multiplier, a 90-degree
        /// turn of the pre-bracing rotation and the sign of the length movement.
        /// </summary>
        private IDictionary<string, double> GetSideDesignParameters(ISteelBrickBuildContext context, IBuildableSteelBrick endBrick)
        {
            double preBracingRotationAngle = context.PostData.States.GetStateOf(EndConnectorProperties.PreBracingRotation);
            double preBracingFeed = context.PostData.States.GetStateOf(BracingProperties.PreBracingFeed);
            // -90 stays in effect for the positions that do not assign it in the switch below.
            double angleMultiplier = -90;

            double constructionPartInclination = context.PackageData.PostBracingFeed;

            // With a constant 90, YB below equals angleMultiplier and ZB is only nearly 0.
            const double inclinationAngle = 90;

            double lengthMovement = context.PostData.States.GetRangeStateOrNull(EndConnectorProperties.AdapterLengthMovement)?.Value
                                    ?? context.PostData.States.GetStateOf(EndConnectorProperties.LengthMovement);
            double widthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.WidthMovement);
            double depthMovement = context.PostData.States.GetStateOf(EndConnectorProperties.DepthMovement);

            double depth = context.PostData.States.GetStateOf(EndConnectorProperties.LengthProxy)
                           + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalLength);
            double width = context.PostData.States.GetStateOf(EndConnectorProperties.WidthProxy)
                           + context.PostData.States.GetStateOf(EndConnectorProperties.AdditionalWidth);

            switch (endBrick.Positioning)
            {
                case Positioning.Top:
                case Positioning.CenterTop:
                    // Top turns the pre-bracing rotation back by 90, so 15 becomes -75, and that
                    // adjusted value feeds both the rotation and the XA, YA and ZA angles.
                    preBracingRotationAngle -= 90;
                    angleMultiplier = -90;
                    // Multiplying by +1 leaves the length movement unchanged.
                    lengthMovement *= +1;
                    break;

                case Positioning.Bottom:
                case Positioning.CenterBottom:
                    // Bottom turns the rotation forward by 90, flips the multiplier to +90 and
                    // reverses the length movement.
                    preBracingRotationAngle += 90;
                    angleMultiplier = +90;
                    lengthMovement *= -1;
                    break;

                case Positioning.SecondSide:
                case Positioning.CenterSecondSide:
                    // Second-side positions only reverse the length movement; the rotation and
                    // multiplier keep their starting values.
                    lengthMovement *= -1;
                    break;
                case Positioning.CenterNA:
                case Positioning.CenterNB:
                case Positioning.CenterNC:
                case Positioning.CenterND:
                case Positioning.FirstSide:
                case Positioning.CenterFirstSide:
                    // The two flips are independent: when both conditions hold, they cancel and
                    // the sign stays as read.
                    if (context.PostData.States.Contains(EndConnectorProperties.InvertSideConnectorLengthMovement))
                        lengthMovement *= -1;
                    if (context.PreData.Side.IsPartlyIn(ConnectionSide.End) && !context.PostData.States.Contains(EndConnectorProperties.NoEndInverse))
                        lengthMovement *= -1;
                    break;

                default:
                    // Any positioning value not listed aborts the build.
                    throw new ArgumentOutOfRangeException();
            }
            // Same chain as the main layout, with the multiplier negated in place of the bracing
            // angle.
            var offset = Position.Origin;
            var orientation = OrientationFactory.DefaultOrientation;
            orientation = orientation.Rotate(orientation.Y, preBracingRotationAngle);
            offset = offset.Offset(orientation.Y, -preBracingFeed);
            orientation = orientation.Rotate(orientation.X, -angleMultiplier);
            offset = offset.Offset(orientation.Y, -constructionPartInclination);
            orientation = orientation.Rotate(orientation.Y, inclinationAngle);
            offset = offset.Offset(orientation.Y, depthMovement);
            offset = offset.Offset(orientation.Z, lengthMovement);
            offset = offset.Offset(orientation.X, widthMovement);

            var centerOfGravity = Position.Origin.Offset(orientation.Z, 0.5 * depth);
            var centerOfGravityD = Position.Origin.Offset(orientation.X, 0.5 * width);

            double angleA = preBracingRotationAngle;
            double angleB = angleMultiplier;
            double angleC = preBracingRotationAngle + inclinationAngle;
            double angleD = Math.Sin(inclinationAngle * Math.PI / 180) * angleMultiplier;
            double angleE = preBracingRotationAngle + inclinationAngle;
            double angleF = Math.Cos(inclinationAngle * Math.PI / 180) * angleMultiplier;
            return new Dictionary<string, double>()
            {
                { "PLTK", context.PostData.States.GetStateOf(EndConnectorProperties.PlateThicknessProxy) },
                { "DEPT", context.PostData.States.GetStateOf(EndConnectorProperties.DepthOrFlangeProxy) },
                { "XC", offset.X },
                { "YC", offset.Y },
                { "ZC", offset.Z },
                { "XD", centerOfGravity.X },
                { "YD", centerOfGravity.Y },
                { "ZD", centerOfGravity.Z },
                { "XE", centerOfGravityD.X },
                { "YE", centerOfGravityD.Y },
                { "ZE", centerOfGravityD.Z },
                { "XA", angleA },
                { "XB", angleB },
                { "YA", angleC },
                { "YB", angleD },
                { "ZA", angleE },
                { "ZB", angleF },
                { "SCNW", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadBore) },
                { "SCLN", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadLength) },
                { "SCXT", context.PostData.States.GetStateOf(EndConnectorProperties.ThreadExtra) }
            };
        }

        #endregion DesignParameter
    }
}

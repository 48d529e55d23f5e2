/*
 * Creates joints between sections and brings them in line with a build context. Create returns a
 * passing joint for touching sides, a secondary joint on the owning section when the
 * AllowsSecondaryJoint policy agrees, and otherwise a primary joint on the attached section that
 * records the owning element. CreateCapJoint also wraps its joint in a connection point and
 * chooses a default package. Adjust rewrites blueprint, joining line, cut-mode values, position
 * and design parameters by connection side, and HasCorrectPosition checks the position with the
 * same order of side tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.Interaction;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Construction.Synchronizing;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    public static class JointBuilder
    {
        /// <summary>
        /// Replaceable policy defaulting to ShareCommonSupport; as a static setter it affects every
        /// later Create call.
        /// </summary>
        public static Func<ISectionLike, ISectionLike, bool> AllowsSecondaryJoint { get; set; } =
            ShareCommonSupport;
        
        public static bool ShareCommonSupport(ISectionLike attached, ISectionLike owning)
        {
            // True only when both supports are found and equal; if the first lookup fails the
            // second one is skipped.
            return SupportFinder.TryGetSupport(attached, out var attachedsSupport, true)
                   && SupportFinder.TryGetSupport(owning, out var owningsSupport, true)
                   && attachedsSupport.Equals(owningsSupport);
        }

        public static IJointLike CreateCapJoint(ISectionLike attached, Dravarix.Base.Catalog.Elements.Helper.ConnectionSide side)
        {
            IJointLike joint = attached.CreatePrimaryJointLike(side, CutbackJointProvider.DefaultCutbackBlueprint)
                .WithDefaultCutSetting();
            // The owning comes from the factory for this joint; only the joint is returned to the
            // caller.
            IConnectionPoint point = new SectionConnectionPoint(attached, joint, OwningFactory.GetFor(joint, attached),
                ConnectionPointFactory.SteelPackageSelector);
            // With the default argument false, a default package is chosen even if one was already
            // set.
            point.ChooseDefault();
            return joint;
        }

        public static IJointLike Create(ISectionLike attached, IOwning owning, Dravarix.Base.Catalog.Elements.Helper.ConnectionSide side)
        {
            // Touching is tested first, so a side that also carries other flags still gets a
            // passing joint; this branch applies no default cut setting.
            if (side.IsPartlyIn(ConnectionSide.Touching))
            {
                var passingJoint = attached.CreatePassingPrimaryJointLike(CutbackJointProvider.DefaultCutbackBlueprint);
                passingJoint.SetOwning(owning);
                return passingJoint;
            }

            // The secondary branch does not call SetOwning.
            if (owning.Element is ISectionLike owningsSection
                && AllowsSecondaryJoint(attached, owningsSection))
            {
                return owningsSection.CreateSecondaryJointLike(attached, side, CutbackJointProvider.DefaultCutbackBlueprint)
                    .WithDefaultCutSetting();
            }
            
            IJointLike joint = attached.CreatePrimaryJointLike(side, CutbackJointProvider.DefaultCutbackBlueprint)
                .WithDefaultCutSetting();
            joint.SetOwning(owning);
            return joint;
        }
        
        /// <summary>
        /// Only IPrimaryJointLike joints with a non-null owning element write that element into
        /// their building UDA; anything else is left unchanged.
        /// </summary>
        private static void SetOwning(this IJointLike joint, IOwning owning)
        {
            if(joint is IPrimaryJointLike primaryJoint
               && owning.Element != null)
            {
                primaryJoint.BuildingUda().Set(owning.Element);
            }
        }
        
    #region Connection point (joint part)
    
        public static void Adjust(IJointLike joint, ISteelBrickBuildContext context)
        {
            // Blueprint and joining line are reset on every call, the line being the connected
            // section's NA line.
            joint.Blueprint = CutbackJointProvider.DefaultCutbackBlueprint;
            joint.JoiningLine = joint.ConnectedStructualSection.PLines.NA;
            
            //Cutmode UDA
            joint.CutmodeUda().ReplaceWith(context.PostData.CutSetting.ToDoubleArray());
            
            // Sides are tested in this order: Touching, Bracing, Free, Running, SectionJoin,
            // EndAttachment, so a side with several flags takes the first matching branch.
            Dravarix.Base.Catalog.Elements.Helper.ConnectionSide side = context.PreData.Side;
            if (side.IsPartlyIn(ConnectionSide.Touching))
            {
                joint.SetPosition(ConnectionSide.Touching, context.PreData.TouchPositionOnAttached);
                joint.DesignParameter.ReplaceWith(EmptyCutbackJoint);
            }
            else if (side.IsPartlyIn(ConnectionSide.Bracing))
            {
                // Bracing, Free and Running all pass a null position and the empty design
                // parameters.
                joint.SetPosition(side, null);
                joint.DesignParameter.ReplaceWith(EmptyCutbackJoint);
            }
            else if (side.IsPartlyIn(ConnectionSide.Free))
            {
                joint.SetPosition(side, null);
                joint.DesignParameter.ReplaceWith(EmptyCutbackJoint);
            }
            else if (side.IsPartlyIn(ConnectionSide.Running))
            {
                joint.SetPosition(side, null);
                joint.DesignParameter.ReplaceWith(EmptyCutbackJoint);
            }
            else if (side.IsPartlyIn(ConnectionSide.SectionJoin))
            {
                joint.SetPosition(side, context.PostData.TouchPositionOnOwning);
                joint.DesignParameter.ReplaceWith(EmptyCutbackJoint);
            }
            else if (side.IsPartlyIn(ConnectionSide.EndAttachment))
            {
                // Secondary joints take their positioning line from the owning section by the
                // post-data key; other joints get an orientation whose Z is kept on the first side
                // and flipped otherwise, with Y unchanged.
                if (joint is ISecondaryJointLike secondaryJoint)
                    secondaryJoint.PositioningLine = secondaryJoint.OwningSection.PLines[context.PostData.PLineOnOwning];
                else
                {
                    bool onFirstSide = side.IsPartlyIn(ConnectionSide.FirstSide);
                    joint.Orientation = OrientationFactory.CreateWithZY(
                        onFirstSide ? context.PreData.AttachedOrientation.Z : context.PreData.AttachedOrientation.Z.Opposite(),
                        context.PreData.AttachedOrientation.Y);
                }
                joint.SetPosition(side, context.PostData.TouchPositionOnOwning);
                // SIZE is the largest of attached width and depth and owning width and depth, each
                // defaulting to 0; for attached 200 by 300 and owning 150 by 400 it is 400.
                joint.DesignParameter.ReplaceWith(new Dictionary<string, double>
                {
                    { "CUTB", context.PackageData.Cutback },
                    { "SIZE", Math.Max(Math.Max(
                        context.PostData.States.GetStateOf(AttachedProperties.Width, 0),
                        context.PostData.States.GetStateOf(AttachedProperties.Depth, 0)),
                        Math.Max(context.PostData.States.GetStateOf(OwningProperties.Width, 0),
                        context.PostData.States.GetStateOf(OwningProperties.Depth, 0))) },
                });
            }
            else
            {
                // An unknown side is logged, and the joint keeps its current position when there
                // is no touch position on the attached section.
                App.DravarixLog.Warning($"Joint {joint} has unsupported side {side}.");
                joint.SetPosition(side, context.PreData.TouchPositionOnAttached ?? joint.Position);
                joint.DesignParameter.ReplaceWith(EmptyCutbackJoint);
            }
        }

        /// <summary>
        /// One static dictionary is passed to every ReplaceWith call that resets CUTB and SIZE to
        /// 0.
        /// </summary>
        private static IDictionary<string, double> EmptyCutbackJoint { get; } = new Dictionary<string, double>
        {
            { "CUTB", 0 },
            { "SIZE", 0 }
        };

        /// <summary>
        /// The first four sides compare against the touch point on the attached section and the
        /// last two against the touch point on the owning; an unknown side throws rather than
        /// logging as Adjust does.
        /// </summary>
        public static bool HasCorrectPosition(IJointLike joint, ISteelBrickBuildContext context)
        {
            var side = context.PreData.Side;
            if (side.IsPartlyIn(ConnectionSide.Touching))
                return context.PreData.TouchPositionOnAttached.IsLike(joint.Position);
            if (side.IsPartlyIn(ConnectionSide.Bracing))
                return context.PreData.TouchPositionOnAttached.IsLike(joint.Position);
            if (side.IsPartlyIn(ConnectionSide.Free))
                return context.PreData.TouchPositionOnAttached.IsLike(joint.Position);
            if (side.IsPartlyIn(ConnectionSide.Running))
                return context.PreData.TouchPositionOnAttached.IsLike(joint.Position);
            if (side.IsPartlyIn(ConnectionSide.SectionJoin))
                return context.PostData.TouchPositionOnOwning.IsLike(joint.Position);
            if (side.IsPartlyIn(ConnectionSide.EndAttachment))
                return context.PostData.TouchPositionOnOwning.IsLike(joint.Position);
            throw new NotImplementedException($"Adjustment of joints for {side} not supported, yet.");
        }

        /// <summary>
        /// Writes the fallback cut setting and returns the same joint so Create can chain it.
        /// </summary>
        public static IJointLike WithDefaultCutSetting(this IJointLike joint)
        {
            joint.CutmodeUda().ReplaceWith(CutProvider.FallbackSetting.ToDoubleArray());
            return joint;
        }
        
        #endregion
    }
}

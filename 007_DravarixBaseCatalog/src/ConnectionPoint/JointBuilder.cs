/*
 * Sets up an add-in joint from a steel brick build context and checks whether an existing joint
 * still sits where that context expects it. Both methods test the context's side against the same
 * fixed order of cases: Passing, Bracing, Cap, Coupling, then Regular. The first case that matches
 * wins. Adjust writes the blueprint, the cut setting, the position or side alignment, and the
 * CUTB/SIZE design parameters. HasCorrectPosition compares the joint position with the touch
 * position for that case. For an unsupported side, Adjust logs a warning and uses a fallback,
 * while HasCorrectPosition throws.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.ConnectionPoint
{

    /// <summary>
    ///  Adjusts an <see cref="IAddinJointElement"/> to the side and package data
    ///  of a <see cref="ISteelBrickBuildContext"/>.
    /// </summary>
    public static class JointBuilder
    {
        /// <summary>
        /// Adjust the <see cref="IAddinJointElement"/> to the given <paramref name="context"/>.
        /// </summary>
        public static void Adjust(IAddinJointElement joint, ISteelBrickBuildContext context)
        {
            joint.Blueprint = CutbackJointProvider.DefaultCutbackBlueprint;
            joint.CutSetting = context.PostData.CutSetting;

            // adjust depending on side and cut back setting
            var side = context.PreData.Side;
            // The matching uses IsPartlyIn and stops at the first hit, so a side that carries
            // several flags takes the earliest branch here. Reordering the branches changes the
            // result.
            if (side.IsPartlyIn(ConnectionSide.Passing))
            {
                joint.SetPosition(context.PreData.TouchPositionOnAttached);
                // Every branch except Regular assigns the same static zero-valued dictionary
                // instead of building a new one.
                joint.DesignParameter = EmptyCutbackJoint;
            }
            else if (side.IsPartlyIn(ConnectionSide.Bracing))
            {
                // Bracing and Cap both align to the side rather than to a touch position, and
                // differ only in this flag.
                joint.AdjustToSide(false);
                joint.DesignParameter = EmptyCutbackJoint;
            }
            else if (side.IsPartlyIn(ConnectionSide.Cap))
            {
                joint.AdjustToSide(true);
                joint.DesignParameter = EmptyCutbackJoint;
            }
            else if (side.IsPartlyIn(ConnectionSide.Coupling))
            {
                joint.SetPosition(context.PostData.TouchPositionOnOwning);
                joint.DesignParameter = EmptyCutbackJoint;
            }
            else if (side.IsPartlyIn(ConnectionSide.Regular))
            {
                joint.AdjustToSide(true);

                // Regular is the only case with a real cut. CUTB is the package's summed cutback,
                // and SIZE is the largest of the four cross-section states, with missing states
                // read as 0. For example, attached width 100, attached depth 200, owning width 150
                // and owning depth 120 give SIZE 200.
                var dict = new Dictionary<string, double>();
                dict["CUTB"] = context.PackageData.Cutback;
                dict["SIZE"] = Math.Max(
                    Math.Max(context.PostData.States.GetStateOf(AttachedProperties.Width, 0),
                    context.PostData.States.GetStateOf(AttachedProperties.Depth, 0)),
                    Math.Max(context.PostData.States.GetStateOf(OwningProperties.Width, 0),
                    context.PostData.States.GetStateOf(OwningProperties.Depth, 0)));
                joint.DesignParameter = dict;
            }
            else
            {
                DravarixLog.Warning($"Joint {joint} has unsupported side {side}.");
                // If the attached touch position is null, the joint keeps its current position.
                joint.SetPosition(context.PreData.TouchPositionOnAttached ?? joint.Position);
                joint.DesignParameter = EmptyCutbackJoint;
            }
        }

        /// <summary>
        /// A default 'Empty' Joint Cutback, used when there is no actually cutting at all.
        /// </summary>
        private static IDictionary<string, double> EmptyCutbackJoint { get; } =
            new Dictionary<string, double>()
            {
                {"CUTB", 0 },
                {"SIZE", 0 },
            };

        /// <summary>
        /// Checks whether the <paramref name="joint"/> is at the position expected
        /// with respect to given rule <paramref name="context"/>.
        /// </summary>
        public static bool HasCorrectPosition(IAddinJointElement joint, ISteelBrickBuildContext context)
        {
            // Passing, Bracing and Cap are checked against the attached touch position, and
            // Coupling and Regular against the owning one. This holds even though Adjust only sets
            // a position directly for Passing and Coupling.
            var side = context.PreData.Side;
            if (side.IsPartlyIn(ConnectionSide.Passing))
            {
                return context.PreData.TouchPositionOnAttached
                    .IsLike(joint.Position);
            }
            else if (side.IsPartlyIn(ConnectionSide.Bracing))
            {
                return context.PreData.TouchPositionOnAttached
                    .IsLike(joint.Position);
            }
            else if (side.IsPartlyIn(ConnectionSide.Cap))
            {
                return context.PreData.TouchPositionOnAttached
                    .IsLike(joint.Position);
            }
            else if (side.IsPartlyIn(ConnectionSide.Coupling))
            {
                return context.PostData.TouchPositionOnOwning
                    .IsLike(joint.Position);
            }
            else if (side.IsPartlyIn(ConnectionSide.Regular))
            {
                return context.PostData.TouchPositionOnOwning
                    .IsLike(joint.Position);
            }
            else throw new NotImplementedException($"Adjustment of joints for {side} not supported, yet.");
        }

    }

}

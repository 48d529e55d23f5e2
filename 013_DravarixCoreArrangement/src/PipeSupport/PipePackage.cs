/*
 * Represents a chain of support bricks that is grown one brick at a time through the factory
 * constructors and then finished. Finishing adds up the heights of the hanger bricks and any
 * maximum extension. It then recommends either a fixed value or a range for the centerline or the
 * pipe clearance, depending on the height mode of the first hanger start brick. Building in the
 * model is handed to a stored action, which is carried over when a finished chain is copied.
 */
using System;
using System.Linq;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Arrangement.Owning;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class PipePackage : AbstractBrickChain
    {
        public PipePackageType Type { get; set; }
        
        public static bool IsSpecial(IBrickChain package) => package is UnidentifiedPipePackage || package is UnavailablePipePackage;
        public static bool IsSpecialId(RowIdentifier id) => UnidentifiedPipePackage.Instance.Id.Equals(id) || UnavailablePipePackage.Instance.Id.Equals(id);
        public virtual string ShortInfo => Family.Descriptions.GetWith(" - ");

        protected PipePackage() : base((IBrick)null)
        {
        }

        protected PipePackage(IBrick startBrick) : base(startBrick)
        {
        }

        protected PipePackage(IBrickChain unfinishedBrickChain, IBrick newBrick) : base(unfinishedBrickChain, newBrick)
        {
        }

        protected PipePackage(IBrickChain finishedBrickChain) : base(finishedBrickChain)
        {
            // Only a PipePackage source carries a build action, so copying any other chain leaves
            // it null.
            BuildAction = (finishedBrickChain as PipePackage)?.BuildAction;
        }

        public Action<IPipePoint, IOwning, IPipeSupportBuildContext, PipePackage> BuildAction { get; set; }

        /// <summary>
        /// BuildAction must be set before this is called, because it is invoked directly without a
        /// check.
        /// </summary>
        public void Build(IPipePoint point, IOwning owning, IPipeSupportBuildContext context)
        {
            BuildAction(point, owning, context, this);
        }

        /// <summary>
        /// This also serves as the threshold below which an extension counts as no extension.
        /// </summary>
        private const double HeightTolerance = 0.5;

        public override void Finish()
        {
            base.Finish();
            // A chain with no hanger start brick gets no height recommendation and only collects
            // every brick's soft requirements.
            var firstHangerRow = Bricks.OfType<IHangerStartBrick>().FirstOrDefault();
            if (firstHangerRow == null)
            {
                foreach (var brick in Bricks)
                {
                    SoftRequirements.UnionWith(brick.SoftRequirements.Requirements);
                }

                return;
            }
            var pipeSupport = Bricks.OfType<IHangerBrick>();
            var centralLineStart = pipeSupport.Sum(s => s.PhysicalHeight);
            var actualHeightStart = pipeSupport.Sum(s => s.RoutingHeight);
            // A brick without a maximum extension state counts as 0.
            var extension = Bricks.Select(b => b.ProvidedStates.GetStateOf(HangerMemberProperties.MaximumExtend, 0.0)).Sum();
            if (firstHangerRow.ProvidedStates.Contains(HangerMemberProperties.CenterlineDistanceHeightMode))
            {
                // For example, a physical height of 100, a routing height of 110 and an extension
                // of 40 give the range 110 to 150. An extension of 0.3 gives the single value 110
                // instead.
                if (extension <= HeightTolerance)
                {
                    Recommend(PipeSupportProperties.Centerline.RequireValue(Math.Max(centralLineStart, actualHeightStart), HeightTolerance));
                }
                else
                {
                    Recommend(PipeSupportProperties.Centerline.RequireRange(
                       Math.Max(centralLineStart, actualHeightStart),
                        actualHeightStart + extension, HeightTolerance));
                }
            }
            else if (firstHangerRow.ProvidedStates.Contains(HangerMemberProperties.PipeClearanceHeightMode))
            {
                // This applies the same rule as the centerline branch, but to the pipe clearance.
                if (extension <= HeightTolerance)
                {
                    Recommend(PipeSupportProperties.PipeClearance.RequireValue(Math.Max(centralLineStart, actualHeightStart), HeightTolerance));
                }
                else
                {
                    Recommend(PipeSupportProperties.PipeClearance.RequireRange(
                        Math.Max(centralLineStart, actualHeightStart),
                        actualHeightStart + extension, HeightTolerance));
                }
            }
            else
            {
                Dravarix.Core.PmlNet.PmlLog.Error($"Height mode of start brick {firstHangerRow.Caption} not specified");
            }
        }

        /// <summary>
        /// The first delegate starts a chain from one brick, and the second extends an unfinished
        /// chain with a new brick.
        /// </summary>
        public static IBrickRowFactory<PipePackage> Factory = new BrickRowFactory<PipePackage>(b => new PipePackage(b), (br, b) => new PipePackage(br, b));
    }
}

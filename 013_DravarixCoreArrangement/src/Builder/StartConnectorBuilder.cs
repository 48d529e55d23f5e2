/*
 * Builds start connector fittings the same way as end connectors: base fitting, positioning line,
 * then design parameters. Here the five parameters are computed directly from states. The
 * constructor declares the required object properties according to Count, but GetDesignParameters
 * reads both Y offsets whatever Count is.
 */
using System;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Core.Arrangement.Builder {
    public class StartConnectorBuilder : AbstractBuilder {
        #region Public Properties

        public int Count { get; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Count 0 requires only ZOffset, 1 adds YOffsetOne, and 2 or more adds YOffsetTwo. The
        /// HashSet ignores duplicates.
        /// </summary>
        public StartConnectorBuilder(int count) {
            Count = count;
            RequiredObjectProperties.Add(StartConnectorProperties.ZOffset);
            if (Count >= 1) {
                RequiredObjectProperties.Add(StartConnectorProperties.YOffsetOne);
            }
            if (Count >= 2) {
                RequiredObjectProperties.Add(StartConnectorProperties.YOffsetTwo);
            }
        }

        #endregion Public Constructors

        #region Public Methods

        public IFittingLike Build(ISteelBrickBuildContext context, StartConnectorBrick startBrick) {
            var fitting = new BaseFittingBuilder().Build(context, startBrick);
            fitting.PositioningLine = fitting.OwningSection.PLines[context.PreData.AttachedPoslines[startBrick.Positioning]];
            fitting.DesignParameter.ReplaceWith(GetDesignParameters(context, startBrick));
            return fitting;
        }

        #endregion Public Methods

        #region Protected Methods

        protected double[] GetDesignParameters(ISteelBrickBuildContext context, StartConnectorBrick startBrick) {
            // Two sign flips combine: left sides give -1, and reversed positionings give -1. A
            // left side with LeftReversed yields (-1)(-1) = +1.
            double offsetScaleP2 = context.PreData.Side.IsPartlyIn(ConnectionSide.AnyLeft) ? -1 : +1;
            double offsetScaleAdapter = (startBrick.Positioning & (Positioning.LeftReversed | Positioning.RightReversed)) != 0 ? -1 : 1;
            // Right and RightReversed take the attached width as the reference; every other
            // positioning takes the depth.
            var refLineProp = startBrick.Positioning.IsPartlyIn(Positioning.Right, Positioning.RightReversed)
                ? AttachedProperties.Width
                : AttachedProperties.Depth;
            var zOffset = context.PostData.States.GetStateOf(StartConnectorProperties.ZOffset);
            var widthOffset = context.PostData.States.GetStateOf(refLineProp);
            // Pairs, or pairs beside the attached part on a right positioning, widen the offset by
            // zOffset: width 200 with zOffset 15 gives 215.
            if (context.PostData.States.Contains(CentralConnectorProperties.IsPair)
                || (context.PostData.States.Contains(CentralConnectorProperties.IsPairAtSideOfAttached)
                    && startBrick.Positioning.IsPartlyIn(Positioning.Right, Positioning.RightReversed)))
            {
                widthOffset += zOffset;
            }
            var xOffset = offsetScaleP2 * offsetScaleAdapter * context.PostData.States.GetStateOf(StartConnectorProperties.XOffset);
            var yOffsetOne = context.PostData.States.GetStateOf(StartConnectorProperties.YOffsetOne);
            var yOffsetTwo = context.PostData.States.GetStateOf(StartConnectorProperties.YOffsetTwo);
            return new double[] { zOffset, widthOffset, xOffset, yOffsetOne, yOffsetTwo };
        }

        #endregion Protected Methods
    }
}

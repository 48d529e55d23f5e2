/*
 * Reconstructs which of four identifiers a cross-pair fitting stands for: a left and a right
 * normal piece, plus a senior and a junior piece. Register sorts clamp and cross-angle bricks into
 * these four slots by brick type and position. GetIdentifierOrNull reads the slots back using the
 * fitting's orientation and its senior or junior status among the other elements. Only Register
 * fills or replaces slots and only Clear empties them, so lookups see whatever the last
 * registrations left.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Steelwork.Passing;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Arrangement.Identification
{
    public class CrossPairReconstructor : IReconstructor
    {
        /// <summary>
        /// Fixed at 4 to match the four slots, whatever Register actually receives; Clear leaves it
        /// unchanged.
        /// </summary>
        public int ExpectedIdentifiers { get; }

        private ICachedCatSpec CachedSteelwork { get; }

        /// <summary>
        /// Each slot holds the last identifier registered for it; there is no duplicate check, so a
        /// second brick for a slot silently replaces the first.
        /// </summary>
        private IIdentifier? Left { get; set; }
        private IIdentifier? Right { get; set; }
        private IIdentifier? Senior { get; set; }
        private IIdentifier? Junior { get; set; }

        public CrossPairReconstructor(ICachedCatSpec cachedSteelwork)
        {
            ExpectedIdentifiers = 4;
            CachedSteelwork = cachedSteelwork;
        }

        /// <summary>
        /// Empties all four slots so that a new set of bricks can be registered.
        /// </summary>
        public void Clear()
        {
            Left = null;
            Right = null;
            Senior = null;
            Junior = null;
        }

        public void Register(IDataBrick brick)
        {
            var identifierOrNull = brick.IdentifierOrNull;
            // A brick lacking an identifier is only logged and leaves every slot as it was.
            if (identifierOrNull is null)
            {
                DravarixLog.Error("Brick " + brick.Caption + " without valid identifier registered for reconstruction.");
                return;
            }

            switch (brick)
            {
                case ClampBrick clampBrick:
                    // Normal is tested first, so a brick type that is partly Normal and also
                    // partly Senior or Junior lands in Left or Right.
                    if (clampBrick.BrickType.IsPartlyIn(BrickType.Normal))
                        if (clampBrick.IsAtLeft)
                            Left = identifierOrNull;
                        else
                            Right = identifierOrNull;
                    else if (clampBrick.BrickType.IsPartlyIn(BrickType.Senior))
                        Senior = identifierOrNull;
                    else if (clampBrick.BrickType.IsPartlyIn(BrickType.Junior))
                        Junior = identifierOrNull;
                    else
                        DravarixLog.Error($"Unsupported BrickType for {nameof(ClampBrick)}: {brick.Caption} with {clampBrick.BrickType}");
                    break;

                // Sorted the same way as clamps, except that position comes from IsAtTop: a top
                // cross angle fills Left and any other fills Right.
                case CrossAngleBrick crossAngleBrick:
                    if (crossAngleBrick.BrickType.IsPartlyIn(BrickType.Normal))
                        if (crossAngleBrick.IsAtTop)
                            Left = identifierOrNull;
                        else
                            Right = identifierOrNull;
                    else if (crossAngleBrick.BrickType.IsPartlyIn(BrickType.Senior))
                        Senior = identifierOrNull;
                    else if (crossAngleBrick.BrickType.IsPartlyIn(BrickType.Junior))
                        Junior = identifierOrNull;
                    else
                        DravarixLog.Error($"Unsupported BrickType for {nameof(CrossAngleBrick)}: {brick.Caption} with {crossAngleBrick.BrickType}");
                    break;

                default:
                    DravarixLog.Error($"Unsupported Brick for {GetType()}: {brick.Caption}");
                    break;
            }
        }

        public IIdentifier? GetIdentifierOrNull(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, IReconstructionData data)
        {
            // The data argument is not used; non-fitting elements, or a missing catalogue spec,
            // give null.
            if (element is not IFittingLike fittingLike || CachedSteelwork is null)
                return null;
            // A normal-oriented fitting gets Senior if it is senior, else Left; any other fitting
            // gets Junior if it is junior, else Right. Example: a fitting that is neither
            // normal-oriented nor junior returns Right, which is null if Right was never
            // registered.
            return fittingLike.IsNormalOriented()
                ? element.IsSenior(elements, CachedSteelwork.CatSpec) ? Senior : Left
                : element.IsJunior(elements, CachedSteelwork.CatSpec) ? Junior : Right;
        }
    }
}

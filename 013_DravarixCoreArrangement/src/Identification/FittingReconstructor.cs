/*
 * Maps fitting-like catalogue elements back to the identifiers registered for one cached steelwork
 * specification. Bricks are registered first and filed by brick type, positioning and
 * sub-positioning, and each registration raises ExpectedIdentifiers. Later, GetIdentifierOrNull
 * takes the positioning from the element's positioning line and picks the first brick type that
 * ReconstructorUtils reports as fitting. It then reads the identifier stored for that slot.
 * MirroredCachedSteelwork and CombinableCatSpecs are only passed through to that type test.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Arrangement.Steelwork.Regular;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Identification
{
    public class FittingReconstructor : IReconstructor
    {
        private ICachedCatSpec CachedSteelwork { get; }
        public ICachedCatSpec MirroredCachedSteelwork { get; set; }
        public ICollection<ICatSpec> CombinableCatSpecs { get; set; }

        /// <summary>
        /// Nested lookup of brick type, then positioning, then sub-positioning, then identifier.
        /// The outer level is fixed at construction, and the inner levels are created on first
        /// registration.
        /// </summary>
        private IDictionary<BrickType, IDictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>> Identifiers { get; }

        public FittingReconstructor(ICachedCatSpec cachedSteelwork)
        {
            ExpectedIdentifiers = 0;
            CachedSteelwork = cachedSteelwork;
            // Only these seven brick types are seeded, so registering any other type makes the
            // Identifiers[type] indexer throw KeyNotFoundException.
            Identifiers = new Dictionary<BrickType, IDictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>>
            {
                {BrickType.Joint, new Dictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>()},
                {BrickType.JointBridge, new Dictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>()},
                {BrickType.AdjacentGable, new Dictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>()},
                {BrickType.Bolt, new Dictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>()},
                {BrickType.Knot, new Dictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>()},
                {BrickType.RidgeLine, new Dictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>()},
                {BrickType.RoofDrain, new Dictionary<Positioning, IDictionary<SubPositioning, IIdentifier>>()}
            };
        }

        /// <summary>
        /// Counts every accepted registration, overwrites included: two bricks at the same slot
        /// give 2 while only one identifier stays stored. The registry's validation compares this
        /// count with the identifiers it holds.
        /// </summary>
        public int ExpectedIdentifiers { get; set; }

        public void Register(IDataBrick brick)
        {
            var identifier = brick.IdentifierOrNull;
            if (identifier == null)
            {
                DravarixLog.Error($"Brick {brick.Caption} without valid identifier registered for reconstruction.");
                return;
            }

            // Side plates are tested before the general steel case and keep their own
            // sub-positioning. Other steel bricks are always filed under Auxiliary.
            if (brick is SidePlateBrick sideplate)
            {
                Register(sideplate.BrickType, identifier, sideplate.Positioning, sideplate.SubPositioning);
            }
            else if (brick is IBuildableSteelBrick steel)
            {
                Register(steel.BrickType, identifier, steel.Positioning, SubPositioning.Auxiliary);
            }
            else
            {
                DravarixLog.Error($"Unsupported Brick for {GetType()}: {brick.Caption}");
            }
        }

        private void Register(BrickType type, IIdentifier identifier, Positioning positioning, SubPositioning subPositioning)
        {
            ExpectedIdentifiers++;

            if (!Identifiers[type].TryGetValue(positioning, out var identifiersOfSubPositioning))
            {
                identifiersOfSubPositioning = new Dictionary<SubPositioning, IIdentifier>();
                Identifiers[type][positioning] = identifiersOfSubPositioning;
            }

            // A duplicate slot is only logged, and the later identifier replaces the earlier one
            // in the next step.
            if (identifiersOfSubPositioning.TryGetValue(subPositioning, out var alreadyRegisteredIdentifier))
            {
                DravarixLog.Error($"Reconstructor for »{CachedSteelwork.CatSpecName}« already identifies »{alreadyRegisteredIdentifier.DravarixId}« at position »{positioning}-{subPositioning}« for type »{type}«. It will be overwritten with {identifier.DravarixId}.");
            }

            Identifiers[type][positioning][subPositioning] = identifier;
        }

        public IIdentifier GetIdentifierOrNull(ICatalogueDefinedElement element, IList<ICatalogueDefinedElement> elements, IReconstructionData data)
        {
            // Non-fitting elements, or a reconstructor built without a steelwork specification,
            // yield null without a log entry.
            if (!(element is IFittingLike fittingLike) || CachedSteelwork == null)
            {
                return null;
            }
            var poslineName = fittingLike.PositioningLine.Name;
            // The positioning comes from the reconstruction data, keyed by positioning-line name;
            // an unknown line yields null.
            if (!data.PoslinePositionings.TryGetValue(poslineName, out var positioning))
            {
                return null;
            }

            var subPositioning = SubPositioning.Auxiliary;
            if (positioning.IsPartlyIn(Positioning.Gable, Positioning.Eaves))
            {
                subPositioning = SubPositioning.Auxiliary;
            }

            // Order matters: the first type for which IsFittingType returns true decides the
            // lookup, so Bolt is tried before Joint. A match ends the loop whether or not an
            // identifier is found.
            IIdentifier identifierOrNull = null;
            foreach (var brickType in new[]
            {
                BrickType.Bolt,
                BrickType.Knot,
                BrickType.RidgeLine,
                BrickType.RoofDrain,
                BrickType.JointBridge,
                BrickType.AdjacentGable,
                BrickType.Joint
            })
            {
                if (ReconstructorUtils.IsFittingType(brickType, element, elements, CachedSteelwork.CatSpec,
                    MirroredCachedSteelwork?.CatSpec, CombinableCatSpecs))
                {
                    // If nothing is registered for this type at this positioning, the search ends
                    // with null, and later types in the list are not tried.
                    if (!Identifiers[brickType].TryGetValue(positioning, out var identifiersOfSubPositioning))
                    {
                        break;
                    }

                    identifiersOfSubPositioning.TryGetValue(subPositioning, out identifierOrNull);
                    // When Auxiliary is requested, a slot filed only under Primary still answers,
                    // for example a side plate registered with a Primary sub-positioning.
                    if (identifierOrNull == null && subPositioning == SubPositioning.Auxiliary)
                    {
                        identifiersOfSubPositioning.TryGetValue(SubPositioning.Primary, out identifierOrNull);
                    }

                    break;
                }
            }

            // Stays null when no brick type matched.
            return identifierOrNull;
        }
    }
}

/*
 * Resolves the steel fittings of one blueprint to identifiers stored by brick type and
 * positioning. Register sorts each brick's identifier into a two-level table. GetIdentifierOrNull
 * reads the element's positioning from the reconstruction data, finds the first brick type that
 * ReconstructorUtils accepts for the fitting, and looks the identifier up there, with Lonely as
 * the fallback. MirroredBlueprint and CombinableBlueprints are set from outside and passed on to
 * that type check.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    public class FittingReconstructor : BaseReconstructor, IReconstructionRegistry<IBuildableSteelBrick>
    {
        private FittingReconstructor(IBlueprint blueprint) : base(blueprint, 0)
        {
            // Every brick type the lookup tries gets an empty inner table up front, so indexing by
            // any of these seven types never misses the outer key.
            Identifiers = new Dictionary<BrickType, IDictionary<Positioning, IIdentifier>>
            {
                { BrickType.Lonely, new Dictionary<Positioning, IIdentifier>() },
                { BrickType.Senior, new Dictionary<Positioning, IIdentifier>() },
                { BrickType.Junior, new Dictionary<Positioning, IIdentifier>() },
                { BrickType.First, new Dictionary<Positioning, IIdentifier>() },
                { BrickType.Second, new Dictionary<Positioning, IIdentifier>() },
                { BrickType.Third, new Dictionary<Positioning, IIdentifier>() },
                { BrickType.Forth, new Dictionary<Positioning, IIdentifier>() },
            };
        }

        public static IReconstructionRegistry<IBuildableSteelBrick> Create(IBlueprint blueprint)
        {
            return new FittingReconstructor(blueprint);
        }

        public IBlueprint MirroredBlueprint { get; set; }
        public ICollection<IBlueprint> CombinableBlueprints { get; set; }

        private IDictionary<BrickType, IDictionary<Positioning, IIdentifier>> Identifiers { get; }

        public void Register(IBuildableSteelBrick brick)
        {
            var identifier = brick.IdentifierOrNull;
            if (identifier == null)
            {
                DravarixLog.Error($"Brick {brick.Caption} without valid identifier registered for reconstruction.");
                return;
            }

            Register(brick.BrickType, identifier, brick.Positioning);
        }

        /// <summary>
        /// Counts one more expected identifier on each call, replacements included; a second
        /// identifier for the same type and positioning overwrites the first after logging.
        /// </summary>
        private void Register(BrickType type, IIdentifier identifier, Positioning positioning)
        {
            ExpectedIdentifiers += 1;

            if (Identifiers[type].TryGetValue(positioning, out var alreadyRegistered))
            {
                DravarixLog.Error($"Reconstructor for »{Blueprint.CatalogId}« already identifies »{alreadyRegistered.DravarixId}« at position »{positioning}« for type »{type}«. It will be overwritten with {identifier.DravarixId}.");
            }

            Identifiers[type][positioning] = identifier;
        }

        public override IIdentifier GetIdentifierOrNull(IAddinDesignElement element, IList<IAddinDesignElement> elements, IReconstructionData reconstructionData)
        {
            // An element that is not a fitting, has an INVALID PLine axis, or has no positioning
            // in the reconstruction data cannot be matched and yields null.
            if (!(element is IAddinFittingElement fitting) || Blueprint == null || fitting.PLineIdentifier.PLineAxis == ModelAxis.INVALID)
            {
                return null;
            }

            if (!reconstructionData.PoslinePositionings.TryGetValue(fitting.PLineIdentifier, out var positioning))
            {
                return null;
            }

            IIdentifier identifierOrNull = null;

            // The order matters: the numbered types are tried before Senior, Junior and Lonely,
            // and only the first type that matches the fitting is used. Example: if the fitting
            // matches Second and nothing is stored for Second at its positioning, the Lonely entry
            // for that positioning is returned, or null if there is none; Third and later types
            // are not tried.
            var types = new[] { BrickType.First, BrickType.Second, BrickType.Third, BrickType.Forth, BrickType.Senior, BrickType.Junior, BrickType.Lonely };

            foreach (var type in types)
            {
                if (ReconstructorUtils.IsFittingType(type, fitting, elements, Blueprint, MirroredBlueprint, CombinableBlueprints))
                {
                    if (TryGetIdentifier(type, positioning, out identifierOrNull))
                    {
                        break;
                    }

                    TryGetIdentifier(BrickType.Lonely, positioning, out identifierOrNull);
                    break;
                }
            }

            return identifierOrNull;
        }

        private bool TryGetIdentifier(BrickType fittingType, Positioning positioning, out IIdentifier identifier)
        {
            return Identifiers[fittingType].TryGetValue(positioning, out identifier);
        }
    }
}

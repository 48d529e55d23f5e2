/*
 * Maps the pipework bricks of one blueprint to identifiers by brick type (Senior, Junior, Lonely),
 * then picks one for a design element according to its role among the elements. The reconstructor
 * starts out expecting no identifiers and counts up by one per registration, so
 * IdentificationRegistry.Validate measures against what was actually handed in.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    public class AttaReconstructor : BaseReconstructor, IReconstructionRegistry<IPositionedPipeworkBrick>
    {
        private AttaReconstructor(IBlueprint blueprint) : base(blueprint, 0)
        {
            Identifiers = new Dictionary<BrickType, IIdentifier>();
        }

        /// <summary>
        /// Holds at most one identifier per brick type; a later registration for the same type
        /// replaces the earlier one after logging an error.
        /// </summary>
        private IDictionary<BrickType, IIdentifier> Identifiers { get; }

        public static IReconstructionRegistry<IPositionedPipeworkBrick> Create(IBlueprint blueprint)
        {
            return new AttaReconstructor(blueprint);
        }

        public void Register(IPositionedPipeworkBrick brick)
        {
            var identifier = brick.IdentifierOrNull;
            if (identifier == null)
            {
                DravarixLog.Error($"Brick {brick.Caption} without valid identifier registered for reconstruction.");
                return;
            }

            Register(brick.BrickType, identifier);
        }

        private void Register(BrickType type, IIdentifier identifier)
        {
            // The count rises before the duplicate check, so a replaced identifier still adds one.
            ExpectedIdentifiers++;

            if (Identifiers.TryGetValue(type, out var alreadyRegistered))
            {
                DravarixLog.Error($"Reconstructor for »{Blueprint.CatalogId}« already identifies »{alreadyRegistered.DravarixId}« for {type}");
            }

            Identifiers[type] = identifier;
        }

        public override IIdentifier GetIdentifierOrNull(IAddinDesignElement element, IList<IAddinDesignElement> elements, IReconstructionData reconstructionData)
        {
            if (Blueprint == null)
            {
                return null;
            }

            // Senior is tested before Junior, so an element for which both hold resolves to
            // Senior. Any other element falls back to Lonely, and a missing entry gives null.
            if (ReconstructorUtils.IsSenior(element, elements, Blueprint))
            {
                return Identifiers.TryGetValue(BrickType.Senior, out var senior) ? senior : null;
            }

            if (ReconstructorUtils.IsJunior(element, elements, Blueprint))
            {
                return Identifiers.TryGetValue(BrickType.Junior, out var junior) ? junior : null;
            }

            return Identifiers.TryGetValue(BrickType.Lonely, out var lonely) ? lonely : null;
        }
    }
}

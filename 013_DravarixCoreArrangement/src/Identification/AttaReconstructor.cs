/*
 * Collects identifiers for attachment-like support bricks, keyed by brick type, and later maps a
 * placed element back to one of them. Register takes bricks one at a time, stores each valid
 * identifier under its Senior, Junior or Normal type, and counts it. GetIdentifierOrNull then
 * classifies an element against its neighbours and the cached catalogue spec, and returns the
 * identifier stored for that class. The dictionary fills only through Register, so bricks must be
 * registered before any lookup.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Arrangement.Identification
{
    public class AttaReconstructor : IReconstructor
    {
        /// <summary>
        /// Counts accepted registrations, duplicates included, so two bricks of the same type give
        /// 2 even though only one identifier stays stored.
        /// </summary>
        public int ExpectedIdentifiers { get; private set; }

        private ICachedCatSpec CachedCatSpec { get; }

        /// <summary>
        /// Holds one identifier per brick type; a later registration for the same type replaces the
        /// earlier one.
        /// </summary>
        private IDictionary<BrickType, IIdentifier> Identifiers { get; }

        public AttaReconstructor(ICachedCatSpec cachedCatSpec)
        {
            ExpectedIdentifiers = 0;
            CachedCatSpec = cachedCatSpec;
            Identifiers = new Dictionary<BrickType, IIdentifier>();
        }

        public void Register(IDataBrick brick)
        {
            var identifierOrNull = brick.IdentifierOrNull;
            // A brick without an identifier is logged and is neither stored nor counted.
            if (identifierOrNull is null)
            {
                DravarixLog.Error("Brick " + brick.Caption + " without valid identifier registered for reconstruction.");
                return;
            }

            switch (brick)
            {
                // The concrete class is matched before the interface, and both cases store the
                // identifier the same way; any other brick is only logged.
                case PipeSupportBrick pipeSupportBrick:
                    Register(pipeSupportBrick.BrickType, identifierOrNull);
                    break;

                case IPipeSupportBrick ultimateBrick:
                    Register(ultimateBrick.BrickType, identifierOrNull);
                    break;

                default:
                    DravarixLog.Error($"Unsupported Brick of type {brick.GetType()} for {GetType()}: {brick.IdentifierOrNull?.DravarixId} / {brick.Caption}");
                    break;
            }
        }

        private void Register(BrickType type, IIdentifier identifier)
        {
            ExpectedIdentifiers++;
            // A duplicate is logged but still overwritten below, so the last brick registered for
            // a type wins.
            if (Identifiers.TryGetValue(type, out var alreadyAssigned))
                DravarixLog.Error($"Reconstructor for »{CachedCatSpec.CatSpecName}« already identifies »{alreadyAssigned.DravarixId}« for {type}");
            Identifiers[type] = identifier;
        }

        /// <summary>
        /// Senior is checked before junior and normal is the rest; null if that brick type was
        /// never registered.
        /// </summary>
        public IIdentifier? GetIdentifierOrNull(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, IReconstructionData _)
        {
            // Elements that are not attachment-like, or a missing catalogue spec, give null
            // without consulting the dictionary; the third argument is not used.
            if (element is not IAttaLike || CachedCatSpec is null)
                return null;
            return element.IsSenior(elements, CachedCatSpec.CatSpec)
                ? Identifiers.GetValueOrDefault(BrickType.Senior)
                : element.IsJunior(elements, CachedCatSpec.CatSpec)
                    ? Identifiers.GetValueOrDefault(BrickType.Junior)
                    : Identifiers.GetValueOrDefault(BrickType.Normal);
        }
    }
}

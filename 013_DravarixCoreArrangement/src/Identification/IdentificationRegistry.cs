/*
 * Keeps process-wide static tables that link cached catalogue specifications by name, each
 * specification to one reconstructor, each specification to its identifiers, and each identifier
 * to its brick. The expected order is to register a cached specification, then its reconstructor,
 * then its identifiers, whose bricks are forwarded to that reconstructor; Validate then checks the
 * counts. Lookup resolves an element's specification by full name and delegates to the
 * reconstructor. Specifications marked as missing are ignored by the registering methods that take
 * a cached specification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Identification
{
    public class IdentificationRegistry
    {
        /// <summary>
        /// Keyed by CatSpecName on registration, while the lookups below search it by the
        /// specification's FullName.
        /// </summary>
        private static IDictionary<string, ICachedCatSpec> CatSpecsByNames { get; } = new Dictionary<string, ICachedCatSpec>();
        private static IDictionary<ICachedCatSpec, IReconstructor> ReconstructorOfCatSpec { get; } = new Dictionary<ICachedCatSpec, IReconstructor>();

        /// <summary>
        /// An empty list is created per specification in RegisterCachedCatSpec, and Register
        /// indexes it directly, so a specification must be registered there first.
        /// </summary>
        internal static IDictionary<ICachedCatSpec, IList<IIdentifier>> IdentifierOfCatSpec { get; } =
            new Dictionary<ICachedCatSpec, IList<IIdentifier>>();

        /// <summary>
        /// Maps each identifier to the brick it was registered with; its keys drive the duplicate
        /// check in Register.
        /// </summary>
        private static IDictionary<IIdentifier, IBrick> BrickOfIdentifier { get; } = new Dictionary<IIdentifier, IBrick>();

        public static void RegisterCachedCatSpec(ICachedCatSpec cachedCatSpec)
        {
            if (cachedCatSpec is IMissingCachedCatSpec)
            {
                return;
            }

            // The first registration of a name wins; a second instance with the same name is
            // logged and dropped, and it gets no ReferenceProperties here.
            if (CatSpecsByNames.ContainsKey(cachedCatSpec.CatSpecName))
            {
                DravarixLog.Error(
                    $"Name of Specification Component »{cachedCatSpec.CatSpecName}« is already registered for a different cached specification component.");
                return;
            }

            CatSpecsByNames[cachedCatSpec.CatSpecName] = cachedCatSpec;
            IdentifierOfCatSpec[cachedCatSpec] = new List<IIdentifier>();
            cachedCatSpec.ReferenceProperties = new CachedReferenceProperties(cachedCatSpec.CatSpec);
        }

        public static ICachedCatSpec LazyRegisterCatSpec(ICatSpec catSpec)
        {
            var name = catSpec.FullName;
            // A hit returns the registered instance; a miss wraps the specification in a new
            // CachedCatSpec without storing it in any table.
            if (CatSpecsByNames.TryGetValue(name, out var cachedCatSpec))
            {
                return cachedCatSpec;
            }

            cachedCatSpec = new CachedCatSpec(catSpec, name);
            return cachedCatSpec;
        }

        internal static void RegisterReconstructor(ICachedCatSpec catSpec, IReconstructor reconstructor)
        {
            if (catSpec is IMissingCachedCatSpec)
            {
                return;
            }

            if (reconstructor == null)
            {
                DravarixLog.Error($"Reconstructor for »{catSpec}« is null");
                return;
            }

            // The first reconstructor set for a specification stays, and later ones are only
            // logged.
            if (ReconstructorOfCatSpec.ContainsKey(catSpec))
            {
                DravarixLog.Error($"Reconstructor for »{catSpec}« already set.");
                return;
            }

            ReconstructorOfCatSpec[catSpec] = reconstructor;
        }

        public static void Register(ICachedCatSpec cachedCatSpec, IIdentifier identifier, IDataBrick brick)
        {
            if (cachedCatSpec is IMissingCachedCatSpec)
            {
                return;
            }

            // Identifiers must be unique across all specifications; a repeat is logged and nothing
            // else changes.
            if (BrickOfIdentifier.ContainsKey(identifier))
            {
                DravarixLog.Error($"Identifier »{identifier}« already registered.");
                return;
            }

            // A name already owned by a different instance is an error that throws rather than
            // logs.
            if (!IdentifierOfCatSpec.ContainsKey(cachedCatSpec) && CatSpecsByNames.ContainsKey(cachedCatSpec.CatSpecName))
            {
                throw new Exception("Cannot register CatSpec " + cachedCatSpec.CatSpecName +
                                    " because another instance with the same name is already registered.");
            }

            // The identifier and brick are stored before the reconstructor check, so they stay
            // registered even when no reconstructor receives the brick.
            IdentifierOfCatSpec[cachedCatSpec].Add(identifier);
            BrickOfIdentifier[identifier] = brick;
            if (ReconstructorOfCatSpec.TryGetValue(cachedCatSpec, out var reconstructor))
            {
                reconstructor.Register(brick);
            }
            else
            {
                DravarixLog.Error($"No reconstructor available for {cachedCatSpec} while registering {brick.Caption}.");
            }
        }

        public static void RegisterWithSimpleReconstructor(ICachedCatSpec cachedCatSpec, IIdentifier identifier, IDataBrick brick)
        {
            if (cachedCatSpec is IMissingCachedCatSpec)
            {
                return;
            }

            // If a reconstructor already exists, this one is rejected with a log entry, and the
            // existing one receives the brick in the next call.
            RegisterReconstructor(cachedCatSpec, new SimpleReconstructor());
            Register(cachedCatSpec, identifier, brick);
        }

        internal static IReconstructor GetReconstructorOrNull(ICachedCatSpec cachedCatSpec)
        {
            if (ReconstructorOfCatSpec.TryGetValue(cachedCatSpec, out var reconstructor))
            {
                return reconstructor;
            }

            return null;
        }

        /// <summary>
        /// Intended to be called after registration.
        /// </summary>
        public static void Validate()
        {
            foreach (var cachedCatSpec in CatSpecsByNames.Values)
            {
                // A specification without a reconstructor is reported only when identifiers were
                // registered for it.
                if (!ReconstructorOfCatSpec.TryGetValue(cachedCatSpec, out var reconstructor) || reconstructor == null)
                {
                    if (IdentifierOfCatSpec[cachedCatSpec].Any())
                    {
                        DravarixLog.Error($"Missing reconstructor for »{cachedCatSpec}«");
                    }

                    continue;
                }

                var actual = IdentifierOfCatSpec[cachedCatSpec].Count;
                var expected = reconstructor.ExpectedIdentifiers;
                // Only a surplus is reported. If a FittingReconstructor rejects a brick that has
                // no identifier, the list still grew, so 4 identifiers against 3 expected logs an
                // error, while fewer than expected passes.
                if (actual > expected)
                {
                    DravarixLog.Error($"Expected at most {expected} identifiers, but {actual} are assigned for {cachedCatSpec}");
                }
            }
        }

        public static IIdentifier GetIdentifierOrNull(ICatalogueDefinedElement element, IList<ICatalogueDefinedElement> elements, IReconstructionData data)
        {
            // Each failing step logs a warning naming the element and returns null, so callers
            // only ever see null.
            var catSpec = element.CatSpec;
            if (catSpec == null)
            {
                DravarixLog.Warning($"Could not reconstruct {element}: Invalid Specification Reference.");
                return null;
            }

            if (!CatSpecsByNames.TryGetValue(catSpec.FullName, out var cachedCatSpec))
            {
                DravarixLog.Warning($"Could not reconstruct {element}: Specification Reference {catSpec.FullName} not registered.");
                return null;
            }

            // A spec that is registered by name but has no reconstructor yields a warning and null.
            if (!ReconstructorOfCatSpec.TryGetValue(cachedCatSpec, out var reconstructor))
            {
                DravarixLog.Warning($"Could not reconstruct {element}: No reconstructor for Specification Reference {catSpec.FullName}.");
                return null;
            }

            // Passes the reconstruction data through; FittingReconstructor reads its positioning
            // table from it.
            var identifier = reconstructor.GetIdentifierOrNull(element, elements, data);
            if (identifier == null)
            {
                DravarixLog.Warning($"Could not reconstruct {element}: Reconstructor of Specification Compentent {catSpec.FullName} did not yield valid identification.");
                return null;
            }

            return identifier;
        }

        public static IIdentifier GetIdentifierOrNullOfRod(IHangerMember element, IList<ICatalogueDefinedElement> elements)
        {
            // The element must also be an IRodCaster, or the cast throws InvalidCastException. The
            // rod's own specification, not the element's, selects the reconstructor.
            var catSpec = ((IRodCaster) element).LeaveRodCatSpec;
            if (catSpec == null)
            {
                DravarixLog.Warning($"Could not reconstruct rod of {element}: Invalid Specification Reference.");
                return null;
            }

            if (!CatSpecsByNames.TryGetValue(catSpec.FullName, out var cachedCatSpec))
            {
                DravarixLog.Warning($"Could not reconstruct rod of {element}: Specification Reference {catSpec.FullName} not registered.");
                return null;
            }

            if (!ReconstructorOfCatSpec.TryGetValue(cachedCatSpec, out var reconstructor))
            {
                DravarixLog.Warning($"Could not reconstruct rod of {element}: No reconstructor for Specification Reference {catSpec.FullName}.");
                return null;
            }

            // No reconstruction data exists for rods, so the chosen reconstructor receives null as
            // its data.
            var identifier = reconstructor.GetIdentifierOrNull(element, elements, null);
            if (identifier == null)
            {
                DravarixLog.Warning($"Could not reconstruct rod of {element}: Reconstructor of Catalog Specification {catSpec.FullName} did not yield valid identification.");
                return null;
            }

            return identifier;
        }
    }
}

/*
 * Keeps process-wide static maps that tie each blueprint to the identifiers of its registered
 * bricks, each identifier to its brick, and each blueprint to one reconstructor. Register<T> has
 * to run first. It records the brick, then reuses the blueprint's reconstructor or asks
 * ReconstructorFactoryRegistry for one, and hands the brick to it, so the reconstructor map only
 * gains entries through registration. Validate then checks the maps against each reconstructor's
 * ExpectedIdentifiers. Later, GetIdentifierOrNull maps a design element back to an identifier
 * through the reconstructor of its blueprint, or of the blueprint it migrates to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Identification
{
    public class IdentificationRegistry
    {
        /// <summary>
        /// Filled only by Register&lt;T&gt;, with one reconstructor per blueprint, so a blueprint
        /// that never received a brick has no entry here.
        /// </summary>
        private static IDictionary<IBlueprint, IReconstructor> ReconstructorViaCatalogIdent { get; } = new Dictionary<IBlueprint, IReconstructor>();
        /// <summary>
        /// The identifiers of each blueprint in registration order; Validate compares their count
        /// against what the blueprint's reconstructor expects.
        /// </summary>
        private static IDictionary<IBlueprint, IList<IIdentifier>> BrickIdentViaBlueprint { get; } = new Dictionary<IBlueprint, IList<IIdentifier>>();
        /// <summary>
        /// Identifiers are unique across all blueprints, because RegisterBrick refuses a second
        /// brick whose identifier is already a key here.
        /// </summary>
        private static IDictionary<IIdentifier, IBrick> BrickViaBrickIdentifier { get; } = new Dictionary<IIdentifier, IBrick>();

        /// <summary>
        /// Returns false and records nothing when the identifier is already known, so the caller
        /// skips reconstructor setup for that brick. Otherwise the blueprint's list is created on
        /// first use, and both maps are updated together.
        /// </summary>
        private static bool RegisterBrick(IBlueprint blueprint, IDataBrick brick)
        {
            var identifier = brick.IdentifierOrNull;

            if (BrickViaBrickIdentifier.ContainsKey(identifier))
            {
                DravarixLog.Error($"Identifier »{blueprint.CatalogId}« already registered.");
                return false;
            }

            if (!BrickIdentViaBlueprint.ContainsKey(blueprint))
            {
                BrickIdentViaBlueprint[blueprint] = new List<IIdentifier>();
            }

            BrickIdentViaBlueprint[blueprint].Add(identifier);
            BrickViaBrickIdentifier[identifier] = brick;
            return true;
        }

        public static void Register<T>(IBlueprint blueprint, T brick) where T : IDataBrick
        {
            if (!RegisterBrick(blueprint, brick))
            {
                return;
            }

            // A reconstructor already stored for the blueprint is reused only if it implements
            // IReconstructionRegistry for this T. Otherwise the cast yields null and an error is
            // logged, and the brick stays recorded in the maps without reaching any reconstructor.
            IReconstructionRegistry<T> reconstructionRegistry = null;

            if (ReconstructorViaCatalogIdent.TryGetValue(blueprint, out var recon))
            {
                reconstructionRegistry = recon as IReconstructionRegistry<T>;
            }
            else if (ReconstructorFactoryRegistry.Instance.TryCreateReconstructor(blueprint, out IReconstructionRegistry<T> reconst))
            {
                ReconstructorViaCatalogIdent.Add(blueprint, reconst);
                reconstructionRegistry = reconst;
            }

            if (reconstructionRegistry == null)
            {
                DravarixLog.Error($"No matching reconstructor for identifier »{blueprint.CatalogId}«.");
            }

            reconstructionRegistry?.Register(brick);
        }

        public static IReconstructor GetReconstructorOrNull(IBlueprint blueprint)
        {
            if (ReconstructorViaCatalogIdent.TryGetValue(blueprint, out var reconstructor))
            {
                return reconstructor;
            }

            return null;
        }

        /// <summary>
        /// Walks every blueprint that has received bricks. Example: a reconstructor expecting 4
        /// identifiers with 5 registered for its blueprint logs an error, while 4 or fewer pass
        /// silently.
        /// </summary>
        public static void Validate()
        {
            foreach (var blueprint in BrickIdentViaBlueprint.Keys)
            {
                if (!ReconstructorViaCatalogIdent.TryGetValue(blueprint, out var reconstructor))
                {
                    if (BrickIdentViaBlueprint[blueprint].Any())
                    {
                        DravarixLog.Error($"Missing reconstructor for »{blueprint.CatalogId}«");
                    }
                    continue;
                }

                if (reconstructor == null)
                {
                    if (BrickIdentViaBlueprint[blueprint].Any())
                    {
                        DravarixLog.Error($"Missing reconstructor for »{blueprint.CatalogId}«");
                    }
                    continue;
                }

                int registeredIdentifiers = BrickIdentViaBlueprint[blueprint].Count();
                int expectedIdentifiers = reconstructor.ExpectedIdentifiers;

                if (registeredIdentifiers > expectedIdentifiers)
                {
                    DravarixLog.Error($"Expected at most {expectedIdentifiers} identifiers, but {registeredIdentifiers} are assigned for {blueprint.CatalogId}");
                }
            }
        }

        public static IIdentifier GetIdentifierOrNull(
            IAddinDesignElement element,
            IList<IAddinDesignElement> elements,
            IReconstructionData data)
        {
            var specifiedBlueprint = element.Blueprint;

            if (specifiedBlueprint == null)
            {
                DravarixLog.Warning($"Could not reconstruct {element}: Invalid Specification Reference.");
                return null;
            }

            // When MigrationIdentifier knows a replacement blueprint, it is used for the lookup;
            // otherwise the element's own blueprint is used.
            specifiedBlueprint = MigrationIdentifier.GetOrNull(specifiedBlueprint) ?? specifiedBlueprint;

            if (!ReconstructorViaCatalogIdent.TryGetValue(specifiedBlueprint, out var reconstructor))
            {
                DravarixLog.Warning($"Could not reconstruct {element}: No reconstructor available. Construction might be outdated and not supported anymore or using foreign parts.");
                return null;
            }

            // Each failure path logs a warning and returns null instead of throwing, so callers
            // must handle null.
            var identifier = reconstructor.GetIdentifierOrNull(element, elements, data);

            if (identifier == null)
            {
                DravarixLog.Warning($"Could not reconstruct {element}: Reconstructor of catalog id {specifiedBlueprint.CatalogId} did not yield valid identification.");
                return null;
            }

            return identifier;
        }
    }
}

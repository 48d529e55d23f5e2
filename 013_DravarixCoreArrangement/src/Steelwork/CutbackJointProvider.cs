/*
 * Keeps a registry of cutback joint blueprints keyed by catalog id and remembers one of them as
 * the default. Lookups by joint only see blueprints registered beforehand.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration.Base;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class CutbackJointProvider
    {
        private static BlueprintRegistry Registry { get; } = new BlueprintRegistry();

        public static IBlueprint DefaultCutbackBlueprint { get; private set; }

        /// <summary>
        /// A null joint, blueprint or catalog id passes null to the registry lookup.
        /// </summary>
        public static IBlueprint GetOrNull(IJointLike joint)
        {
            return Registry.GetOrNull(joint?.Blueprint?.CatalogId);
        }

        /// <summary>
        /// Returns returnValueIfUnset when the joint has no catalog id; otherwise it reports
        /// registry membership.
        /// </summary>
        public static bool ContainsSpecOf(IJointLike joint, bool returnValueIfUnset = false)
        {
            if (joint?.Blueprint?.CatalogId is null)
            {
                return returnValueIfUnset;
            }

            return Registry.Contains(joint.Blueprint.CatalogId);
        }

        public static void Register(IBlueprint jointBlueprint, bool useAsDefault)
        {
            Registry.Register(jointBlueprint);
            // A second default is still accepted: the earlier one is logged as an error and then
            // replaced.
            if (useAsDefault)
            {
                if (!(DefaultCutbackBlueprint is null))
                {
                    App.DravarixLog.Error($"Default Cutback Joint already set to {DefaultCutbackBlueprint}, but now to be replaced by {jointBlueprint}");
                }
                DefaultCutbackBlueprint = jointBlueprint;
            }
        }
    }
}

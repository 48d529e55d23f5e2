/*
 * Keeps a static registry of cutback joint blueprints and an optional default blueprint. Register
 * adds a blueprint and, on request, makes it the default. Lookups use the catalog identifier of
 * the joint's blueprint as the key.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Base;

namespace Dravarix.Base.Catalog.Elements.Helper
{
	public static class CutbackJointProvider
	{
		public static IBlueprint DefaultCutbackBlueprint { get; private set; }

		private static BlueprintRegistry Registry { get; } = new BlueprintRegistry();

		public static IBlueprint GetOrNull(IAddinJointElement joint)
		{
			return ((BaseRegistry<string, IBlueprint>) Registry).GetOrNull(joint?.Blueprint?.CatalogId);
		}

		public static bool ContainsSpecOf(IAddinJointElement joint, bool returnValueIfUnset = false)
		{
			string key = joint?.Blueprint?.CatalogId;
			// A joint, blueprint or catalog identifier that is null gives the caller's chosen
			// answer instead of a registry query.
			if (key == null)
				return returnValueIfUnset;
			return ((BaseRegistry<string, IBlueprint>) Registry).Contains(key);
		}

		public static void Register(IBlueprint jointBlueprint, bool useAsDefault)
		{
			((Dravarix.Base.Utils.Registration.Registry<string, IBlueprint>) Registry).Register(jointBlueprint);
			if (!useAsDefault)
				return;
			// A second default is logged as an error but still replaces the first, so the last
			// registration wins.
			if (DefaultCutbackBlueprint != null)
				DravarixLog.Error(string.Format("Default Cutback Joint already set to {0}, but now to be replaced by {1}", DefaultCutbackBlueprint, jointBlueprint));
			DefaultCutbackBlueprint = jointBlueprint;
		}
	}
}

/*
 * Registers cutback joints by specification component name, each wrapped around a cached catalogue
 * spec, and reports whether a joint's spec is among those registered. Register must run for a name
 * before ContainsSpecOf can report true for it.
 */
using Dravarix.Core.Utils;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Catalog
{
	public static class CutbackJointProvider
	{
		public static ICatSpec DefaultCutbackJoint { get; private set; }

		/// <summary>
		/// Joints without a spec name return the caller's fallback instead of asking the registry.
		/// </summary>
		public static bool ContainsSpecOf(IJointLike joint, bool returnValueIfUnset = false)
		{
			if (joint.SpecNameOrNull() == null)
			{
				return returnValueIfUnset;
			}
			return CutbackJointRegistry.Instance.Contains(joint.SpecNameOrNull());
		}

		public static ICutbackJoint Register(string specificationComponentName, bool useAsDefault)
		{
			var cachedSpec = new CachedCatSpec(specificationComponentName);
			ICutbackJoint newCutbackJoint = new CutbackJoint(cachedSpec);

			CutbackJointRegistry.Instance.Register(newCutbackJoint);
			FastTrueCutlengthExtensions.Register(specificationComponentName);
			
			// When several registrations pass true, the last one sets the default.
			if (useAsDefault)
			{
				DefaultCutbackJoint = cachedSpec.CatSpec;
			}

			return newCutbackJoint;
		}

		private static string SpecNameOrNull(this ICatalogueDefinedElement element)
		{
			return ((IElement)element?.CatSpec)?.FullName;
		}
	}

	public class CutbackJoint : ICutbackJoint
	{
		public ICachedCatSpec CachedCatSpec { get; }

		public CutbackJoint(ICachedCatSpec cachedCatSpec)
		{
			CachedCatSpec = cachedCatSpec;
		}
	}
}

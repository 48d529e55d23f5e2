/*
 * The single registry of norm profiles, keyed by DravarixId; its private constructor leaves Instance
 * as the only instance.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration;

namespace Dravarix.Base.Catalog.Profiles
{
    public class NormProfileRegistry : StringRegistry<INormProfile>
    {
        private NormProfileRegistry() { }

        protected override string GetIndex(INormProfile item) => item.DravarixId;

        /// <summary>
        /// Delegates to CatalogConfiguration; the result may be null.
        /// </summary>
        public INormProfile AddAndGetOrNull(IAddinSectionElement section) => CatalogConfiguration.AddAndGetProfileOrNull(section);

        public static NormProfileRegistry Instance { get; } = new NormProfileRegistry();
    }
}

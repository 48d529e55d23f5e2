/*
 * Provides one shared registry of sub-profiles. Instance builds it on first access and returns
 * that same object afterwards, while specification caching comes from the base registry.
 */
using Dravarix.Core.Arrangement.Catalog;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    internal class SubProfileRegistry : WithCachedSpecificationRegistry<ISubProfile>
    {
        static SubProfileRegistry _instance = null;
        internal static SubProfileRegistry Instance
        {
            get
            {
                return _instance ?? (_instance = new SubProfileRegistry());
            }

        }
        public SubProfileRegistry()
        {
           
        }


    }
}

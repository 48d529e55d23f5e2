/*
 * Keeps one lazily created, shared registry of main profiles. RegisterSubprofile makes a main
 * profile findable under its sub-profile's specification name.
 */
using Dravarix.Core.Arrangement.Catalog;

namespace Dravarix.Core.Arrangement.Catalog.Profile 
{ 
    internal class MainProfileRegistry : WithCachedSpecificationRegistry<IMainProfile>
    {
        static MainProfileRegistry _instance = null;

        internal static MainProfileRegistry Instance
        {
            get
            {
                return _instance ?? (_instance = new MainProfileRegistry());
            }
        }

        
        public void RegisterSubprofile(ISubProfile subProfile)
        {

            // Uses the sub-profile's cached specification name as the index key and stores that
            // sub-profile's main profile under it.
            RegisterByIndex(subProfile.CachedCatSpec.CatSpecName, subProfile.MainProfile);

        }


        public MainProfileRegistry()
        {
            
        }
    }
}

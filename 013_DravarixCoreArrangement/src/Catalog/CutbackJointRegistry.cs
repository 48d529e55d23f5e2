/*
 * Holds one shared registry of cutback joints, created lazily through Instance, with specification
 * caching inherited from its base registry.
 */
namespace Dravarix.Core.Arrangement.Catalog
{ 
    internal class CutbackJointRegistry:WithCachedSpecificationRegistry<ICutbackJoint>
    {
        static CutbackJointRegistry _instance = null;

        internal static CutbackJointRegistry Instance
        {
            get
            {
                // The first read creates the instance, and later reads return that same object.
                return _instance ?? (_instance = new CutbackJointRegistry());
            }
        }

        public CutbackJointRegistry()
        {

        }
    }
}

/*
 * Gives one shared registry for cached material text elements, created on the first access to
 * Instance.
 */
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Arrangement.Cache
{
    public class MaterialTextRegistry : CachedElementRegistry<IMaterialText>
    {
        private static MaterialTextRegistry _instance;

        public static MaterialTextRegistry Instance => _instance ?? (_instance = new MaterialTextRegistry());
    }
}

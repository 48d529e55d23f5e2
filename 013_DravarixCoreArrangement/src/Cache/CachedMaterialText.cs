/*
 * Exposes a cached material text element and its name through the caching base class. The
 * protected constructors accept either a name or an element, and only subclasses can call them.
 */
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Arrangement.Cache
{
    public class CachedMaterialText : CachedElement<IMaterialText>, ICachedMaterialText
    {
        public IMaterialText MaterialText => Element;

        public string MaterialTextName => ElementName;

        protected CachedMaterialText(string materialTextName) : base(materialTextName)
        {
        }

        protected CachedMaterialText(IMaterialText materialText) : base(materialText)
        {
        }
    }
}

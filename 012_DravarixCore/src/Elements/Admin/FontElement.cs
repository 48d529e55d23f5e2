/*
 * Abstract base for font elements that live under a font world.
 */
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Admin
{
    internal abstract class FontElement : Element, IFontElement
    {
        protected FontElement(DbElement element, DbElementType expectedType) : base(element, expectedType) { }
        /// <summary>
        /// Casts the generic owner to IFontWorld, so an owner of another kind throws
        /// InvalidCastException.
        /// </summary>
        public IFontWorld Owner => (IFontWorld)base.Owner;
        /// <summary>
        /// Each subclass reads its index from a different attribute.
        /// </summary>
        public abstract int Index { get; }
    }
}

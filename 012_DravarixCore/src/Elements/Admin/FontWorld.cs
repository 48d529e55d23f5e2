/*
 * Wraps the font world element, which is owned by the status element and carries the font
 * directory.
 */
using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class FontWorld : Element, IFontWorld
    {
        [UsedImplicitly]
        internal FontWorld(DbElement element) : base(element, DbElementTypeInstance.FONTWORLD) { }
        /// <summary>
        /// Casts the owner to IStatusElement, so an owner of another kind throws.
        /// </summary>
        public IStatusElement Owner => (IStatusElement)base.Owner;
        public string FontDirectory => DbElement.GetString(DbAttributeInstance.FNTD);
    }
}

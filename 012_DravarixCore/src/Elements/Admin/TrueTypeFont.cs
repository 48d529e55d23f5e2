/*
 * Wraps a TrueType font element, exposing its index, face name and description.
 */
using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class TrueTypeFont : FontElement, ITrueTypeFont
    {
        [UsedImplicitly]
        internal TrueTypeFont(DbElement element) : base(element, DbElementTypeInstance.TTFONT) { }

        /// <summary>
        /// Overrides the abstract index with the value of TTFIND.
        /// </summary>
        public override int Index => DbElement.GetInteger(DbAttributeInstance.TTFIND);
        public string FaceName => DbElement.GetString(DbAttributeInstance.TTFACE);
        public string Description => DbElement.GetString(DbAttributeInstance.TTFDES);
    }
}

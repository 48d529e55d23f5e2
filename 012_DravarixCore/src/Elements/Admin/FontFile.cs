/*
 * Wraps a font file element, reading its system character set, style, user font file names and
 * angle from attributes.
 */
using Aveva.Core.Database;
using Dravarix.Core.Attributes;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class FontFile : FontElement, IFontFile
    {
        [UsedImplicitly]
        internal FontFile(DbElement element) : base(element, DbElementTypeInstance.FONTFILE)
        {
        }
        /// <summary>
        /// Parses the stored IRNO text through SystemFontCharacterSetFunctions.
        /// </summary>
        public SystemFontCharacterSet SystemFontType => SystemFontCharacterSetFunctions.Parse(DbElement.GetString(DbAttributeInstance.IRNO));
        public SystemFontCharacterStyle SystemFontStyle => SystemFontCharacterStyleFunctions.Parse(DbElement.GetString(DbAttributeInstance.STNO));
        /// <summary>
        /// True when either the normal or the bold user file name is non-empty. Both reads hit the
        /// database on each call.
        /// </summary>
        public bool IsUserDefined => !string.IsNullOrEmpty(UserFontFileName) || !string.IsNullOrEmpty(UserBoldFontFileName);
        public string UserFontFileName => DbElement.GetString(DbAttributeInstance.FNMA);
        public string UserBoldFontFileName => DbElement.GetString(DbAttributeInstance.FNMB);
        public double Angle => DbElement.GetDouble(DbAttributeInstance.FAAN);
        /// <summary>
        /// Index comes from TYSEQU, unlike TrueTypeFont, which uses TTFIND.
        /// </summary>
        public override int Index => DbElement.GetInteger(DbAttributeInstance.TYSEQU);
    }
}

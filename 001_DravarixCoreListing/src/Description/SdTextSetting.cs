/*
 * Immutable settings bundle holding a text type, language and item number mode, set once in the
 * constructor.
 */
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Listing.Description;

namespace Dravarix.Core.Listing.Description
{
    public class SdTextSetting
    {
        /// <summary>
        /// The mode argument is exposed as ItemNumberMode.
        /// </summary>
        public SdTextSetting(TextType textType, DravarixLanguage language,ItemNumberMode mode)
        {
            TextType = textType;
            Language = language;
            ItemNumberMode = mode;
        }

        public TextType TextType { get; }

        public DravarixLanguage Language { get; }

        public ItemNumberMode ItemNumberMode { get; }
    }
}

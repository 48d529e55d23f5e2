/*
 * Pairs each supported DravarixLanguage with a display caption, offers the fixed set through All
 * and shows the caption from ToString.
 */
namespace Dravarix.Base.Catalog.Data.Description.Common
{
    public class LanguageItem
    {
        public static LanguageItem[] All { get; } =
        {
            new LanguageItem(DravarixLanguage.None,    "None"),
            new LanguageItem(DravarixLanguage.Neutral, "Neutral"),
            new LanguageItem(DravarixLanguage.English, "English"),
            new LanguageItem(DravarixLanguage.German,  "German"),
            new LanguageItem(DravarixLanguage.Dutch,   "Dutch"),
        };

        /// <summary>
        /// Private, so the five entries in All are the only instances.
        /// </summary>
        private LanguageItem(DravarixLanguage language, string caption)
        {
            Language = language;
            Caption = caption;
        }

        public DravarixLanguage Language { get; }

        public string Caption { get; }

        public override string ToString()
        {
            return Caption;
        }
    }
}

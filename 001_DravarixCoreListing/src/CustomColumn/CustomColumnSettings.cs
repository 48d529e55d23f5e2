using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Settings;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Listing.CustomColumn
{
    /// <summary>
    /// The eight user defined MTO columns ("COLUMN CUSTOM 1" to 8): one stored text each, edited by
    /// CustomColumnSettingsControl.
    /// </summary>
    public static class CustomColumnSettings
    {
        public static IDravarixSettingContainer CustomColumns { get; } = new DravarixSettingContainer("CustomColumns");

        public static IList<StringDravarixSetting> All { get; } = Enumerable.Range(1, 8)
            .Select(slot => new StringDravarixSetting("CustomColumn" + slot, CustomColumns, string.Empty))
            .ToList();

        /// <summary>
        /// The text stored in a slot (1 to 8) names the attribute its column shows; an empty slot, an
        /// unknown name or an element that is no database element gives an empty text.
        /// </summary>
        public static string GetFor(IAddinElement element, int slot)
        {
            var attribute = DbAttribute.GetDbAttribute(All[slot - 1].Value);
            return attribute != null && element is IElement { DbElement: var dbElement } ? dbElement.GetAsString(attribute) : string.Empty;
        }
    }
}

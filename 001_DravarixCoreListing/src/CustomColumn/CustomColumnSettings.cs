using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Settings;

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
    }
}

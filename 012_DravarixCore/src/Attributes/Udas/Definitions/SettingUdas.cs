/*
 * Builds the singleton pair of Catalog settings definitions in the private constructor; neither is
 * hidden.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
    public class SettingUdas : UdaDefinitionProvider
    {
        public static SettingUdas Instance { get; } = new SettingUdas();
        public IUdaDefinition Elements { get; }
        public IUdaDefinition Key { get; }

        private SettingUdas()
        {
            // REF of length 40 on SPCO, GPART and SELE; it may refer to eight types, including
            // SPCO and GPART themselves. No ReporterText is set.
            Elements = new UdaDefinition("Catalog", "Elements")
            {
                Description = "Elements field for settings",
                AbbreviationLength = 6,
                UdaType = "REF",
                UdaLength = 40,
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"SPCO", "GPART", "SELE"}),
                ReferredTypes = new ReadOnlyCollection<string>(new string[] {"SPCO", "GPART", "BACK", "FRMW", "REFGRD", "REGI", "RRST", "ZONE"}),
            };
            // TEXT of length 500, the longest in these providers, and only on SELE.
            Key = new UdaDefinition("Catalog", "Key")
            {
                Description = "Configuration Key",
                ReporterText = "Configuration Key",
                AbbreviationLength = 6,
                UdaType = "TEXT",
                UdaLength = 500,
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"SELE"}),
            };
        }
    }
}

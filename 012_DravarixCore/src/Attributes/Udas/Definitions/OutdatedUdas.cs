/*
 * Holds one hidden TEXT definition, Data, of length 255 under Construction. It applies to six
 * element types, including NOTE and the joint types, and is not part of CoreUdas.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
    public class OutdatedUdas : UdaDefinitionProvider
    {
        public static OutdatedUdas Instance { get; } = new OutdatedUdas();
        public IUdaDefinition Data { get; }

        private OutdatedUdas()
        {
            Data = new UdaDefinition("Construction", "Data")
            {
                Description = "Data field formerly used by addin",
                AbbreviationLength = 6,
                UdaType = "TEXT",
                UdaLength = 255,
                ReporterText = "Outdated data",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"FRMW", "SBFR", "NOTE", "PJOI", "SJOI", "FIXING" }),
                Hidden = true,
            };
        }
    }
}

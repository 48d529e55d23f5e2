/*
 * Holds one hidden REAL definition, Insulation, with a length of 12 on ATTA and ANCI. Although it
 * is a separate provider, it is filed under Construction and is not part of CoreUdas.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
    public class InsulationUdas : UdaDefinitionProvider
    {
        public static InsulationUdas Instance { get; } = new InsulationUdas();
        public IUdaDefinition Insulation { get; }

        private InsulationUdas()
        {
            Insulation = new UdaDefinition("Construction", "Insulation")
            {
                Description = "Real Array for reconstruction of insulation formulas",
                AbbreviationLength = 6,
                UdaType = "REAL",
                UdaLength = 12,
                ReporterText = "Insulation",
                ElementTypes = new ReadOnlyCollection<string>(new[] {"ATTA", "ANCI"}),
                Hidden = true,
            };
        }
    }
}

/*
 * Creates one shared instance holding two REF-type user-defined attribute definitions, both built
 * with FixationAid as their first argument. The first goes on SCTN, GENSEC, FIXING and PANE
 * elements and refers to elements of those same types. The second goes only on FIXING elements and
 * refers to SPCO or SPRF elements.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
    public class FixationAidUdas : UdaDefinitionProvider
    {
        public IUdaDefinition FixationReference { get; }
        public IUdaDefinition FixationProfile { get; }

        private FixationAidUdas()
        {
            FixationReference = new UdaDefinition("FixationAid", "FixationRef")
            {
                Description = "Reference to Fixation Aid",
                AbbreviationLength = 14,
                UdaType = "REF",
                ReporterText = "Fixation Aid Cross Reference",
                ElementTypes = new ReadOnlyCollection<string>(new[]{"SCTN","GENSEC","FIXING","PANE"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[]{"SCTN","GENSEC","FIXING","PANE"})
            };
            FixationProfile = new UdaDefinition("FixationAid", "FixationProfile")
            {
                Description = "Profile to be used",
                AbbreviationLength = 14,
                UdaType = "REF",
                ReporterText = "Profile to be used",
                ElementTypes = new ReadOnlyCollection<string>(new[] { "FIXING" }),
                ReferredTypes = new ReadOnlyCollection<string>(new[] { "SPCO", "SPRF" })
            };
        }

        /// <summary>
        /// Built once when the type is first used. The private constructor leaves this as the only
        /// instance.
        /// </summary>
        internal static FixationAidUdas Instance { get; } = new FixationAidUdas();
    }
}

/*
 * Builds the singleton pair of FixationAid definitions in the private constructor. Both are REF
 * with an abbreviation length of 14, where the other providers use 6.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
//  ReSharper disable once InconsistentNaming
    public class FixationUdas : UdaDefinitionProvider
    {
        public static FixationUdas Instance { get; } = new FixationUdas();
        public IUdaDefinition FixationReference { get; }
        public IUdaDefinition FixationProfile { get; }

        private FixationUdas()
        {
            // The definition is named FixationRef, shorter than the property. Its element and
            // referred lists are identical, so SCTN, GENSEC, FIXING and PANE may refer to one
            // another.
            FixationReference = new UdaDefinition("FixationAid", "FixationRef")
            {
                Description = "Reference to Fixation Aid",
                AbbreviationLength = 14,
                UdaType = "REF",
                ReporterText = "Fixation Aid Cross Reference",
                ElementTypes = new ReadOnlyCollection<string>(new string[]{"SCTN", "GENSEC", "FIXING", "PANE"}),
                ReferredTypes = new ReadOnlyCollection<string>(new []{"SCTN", "GENSEC", "FIXING", "PANE"}),
            };
            // Only FIXING carries it, and it may refer to SPCO or SPRF.
            FixationProfile = new UdaDefinition("FixationAid", "FixationProfile")
            {
                Description = "Profile to be used",
                AbbreviationLength = 14,
                UdaType = "REF",
                ReporterText = "Profile to be used",
                ElementTypes = new ReadOnlyCollection<string>(new []{"FIXING"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"SPCO", "SPRF"}),
            };
        }
    }
}

/*
 * Builds the singleton set of four description definitions in the private constructor. All four
 * are hidden pseudo attributes with an abbreviation length of 6. They are filed under Description
 * and apply to the same nine element types, from SCTN to RATTA.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
//  ReSharper disable once InconsistentNaming
    public class DescriptionUdas : UdaDefinitionProvider
    {
        /// <summary>
        /// The static initializer runs the private constructor once, so every caller shares these
        /// definitions.
        /// </summary>
        public static DescriptionUdas Instance { get; } = new DescriptionUdas();
        /// <summary>
        /// Each property is assigned only in the constructor and, being get-only, cannot be
        /// replaced afterwards.
        /// </summary>
        public IUdaDefinition RText { get; }
        public IUdaDefinition SText { get; }
        public IUdaDefinition TText { get; }
        public IUdaDefinition Weight { get; }

        private DescriptionUdas()
        {
            // RText, SText and TText differ only in name and texts: each is TEXT with a length of
            // 120.
            RText = new UdaDefinition("Description", "RText")
            {
                Description = "Content for dtxr",
                AbbreviationLength = 6,
                UdaType = "TEXT",
                UdaLength = 120,
                ReporterText = "Content for dtxr",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"SCTN", "GENSEC", "SJOI", "PJOI", "FITT", "FIXING", "ATTA", "ANCI", "RATTA"}),
                PseudoAttribute = true,
                Hidden = true,
            };
            SText = new UdaDefinition("Description", "SText")
            {
                Description = "Content for dtxs",
                AbbreviationLength = 6,
                UdaType = "TEXT",
                UdaLength = 120,
                ReporterText = "Content for dtxs",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"SCTN","GENSEC", "SJOI", "PJOI", "FITT", "FIXING", "ATTA", "ANCI", "RATTA"}),
                PseudoAttribute = true,
                Hidden = true,
            };
            TText = new UdaDefinition("Description", "TText")
            {
                Description = "Content for dtxt",
                AbbreviationLength = 6,
                UdaType = "TEXT",
                UdaLength = 120,
                ReporterText = "Content for dtxt",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"SCTN","GENSEC", "SJOI", "PJOI", "FITT", "FIXING", "ATTA", "ANCI", "RATTA"}),
                PseudoAttribute = true,
                Hidden = true,
            };
            // The one numeric entry here: REAL with a length of 1, where the text definitions use
            // 120.
            Weight = new UdaDefinition("Description", "Weight")
            {
                Description = "Content for weight",
                AbbreviationLength = 6,
                UdaType = "REAL",
                UdaLength = 1,
                ReporterText = "Content for weight",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"SCTN", "GENSEC", "SJOI", "PJOI", "FITT", "FIXING", "ATTA", "ANCI", "RATTA"}),
                PseudoAttribute = true,
                Hidden = true,
            };
        }
    }
}

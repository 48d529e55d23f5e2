/*
 * Creates one shared instance holding two user-defined attribute definitions for SDTE elements.
 * One is a REAL MaxLength. The other is a REF Types attribute whose values refer to other SDTE
 * elements.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
    public class ProfileUdas : UdaDefinitionProvider
    {
        public IUdaDefinition MaxLength { get; }
        public IUdaDefinition Types { get; }

        private ProfileUdas()
        {
            MaxLength = new UdaDefinition("Description", "MaxLength")
            {
                Description = "A length giving the maximum length for a profile-like element. Leave unset, if different available types are used.",
                AbbreviationLength = 7,
                UdaType = "REAL",
                ElementTypes = new ReadOnlyCollection<string>(new[] { "SDTE" })
            };
            // Unlike MaxLength, this definition also sets UdaLength to 30.
            Types = new UdaDefinition("Description", "Types")
            {
                Description = "Used to define different types of one catalogue element (i.e. predefined lengths of consoles)",
                AbbreviationLength = 6,
                UdaType = "REF",
                UdaLength = 30,
                ElementTypes = new ReadOnlyCollection<string>(new[] { "SDTE" }),
                ReferredTypes = new ReadOnlyCollection<string>(new[] { "SDTE" })
            };
        }

        /// <summary>
        /// Initialized once with the type. The private constructor keeps this as the only instance.
        /// </summary>
        internal static ProfileUdas Instance { get; } = new ProfileUdas();
    }
}

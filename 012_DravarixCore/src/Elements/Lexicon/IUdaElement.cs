/*
 * Reads and writes an element's settings: texts that may be null, two lengths, two type lists and
 * two flags.
 */
using Aveva.Core.Database;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Dravarix.Core.Elements.Lexicon
{
    /// <summary>
    ///     The role of <see cref="UdaElement"/>, with the members it offers.
    /// </summary>
    public interface IUdaElement : IElement
    {
        string? Description { get; set; }
        int AbbreviationLength { get; set; }
        string? UdaType { get; set; }
        int UdaLength { get; set; }
        string? ReporterText { get; set; }
        /// <summary>
        /// These are read-only collections, so a list is replaced whole through the setter, not
        /// edited in place.
        /// </summary>
        ReadOnlyCollection<string> ElementTypes { get; set; }
        ReadOnlyCollection<string> ReferredTypes { get; set; }
        string? UserDefinedName { get; set; }
        bool Hidden { get; set; }
        bool PseudoAttribute { get; set; }
    }
}

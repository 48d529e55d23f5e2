using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidExtrusion"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidExtrusion : ISolidExtrusion
    {
        NegativeApplicant AppliesTo { get; }
    }
}

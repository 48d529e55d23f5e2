using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidSnout"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidSnout : ISolidSnout
    {
        NegativeApplicant AppliesTo { get; }
    }
}

using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidBox"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidBox : ISolidBox
    {
        NegativeApplicant AppliesTo { get; }
    }
}

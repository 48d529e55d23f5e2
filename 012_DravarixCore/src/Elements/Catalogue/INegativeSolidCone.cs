using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidCone"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidCone : ISolidCone
    {
        NegativeApplicant AppliesTo { get; }
    }
}
